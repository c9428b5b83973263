/*
 * Drives the loot box UI in a fixed sequence. A box registers itself and the open button appears,
 * and pressing it raises the static OpenBoxButton event for outside code, which calls
 * InitWatchVideoPanel or InitNoVideoPanel. VideoCompleted then shows the reward panel bound to the
 * box's GiveGiftToUser, and OnCancel or OnOK closes up. Only one box is tracked at a time, in
 * currentLootBox.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace LootBox
{
    public class LootBoxScreen : MonoBehaviour
    {
        [SerializeField]
        Button btn_OpenBox, btn_WatchVideo, btn_Cancel, btn_CollectReward, btn_OK;

        [SerializeField]
        Image img_Prize;

        [SerializeField]
        GameObject pnl_WatchVideo, pnl_CollectReward, pnl_NoVideo;


        LootBoxController currentLootBox;

        public static event Action OpenBoxButton;
       
        void Awake()
        {
            btn_OpenBox.onClick.AddListener(OnOpenBox);
            btn_Cancel.onClick.AddListener(OnCancel);
            btn_OK.onClick.AddListener(OnOK);
        }

        void OnOpenBox()
        {
            // Without a subscriber the click only logs a message, so a handler must be added to
            // OpenBoxButton before opening a box does anything.
            if (OpenBoxButton != null)
            {
                OpenBoxButton();
            }else
            {
                print("register open box action");
            }
        }

        void OnOK()
        {
            RemoveListeners();
            this.currentLootBox = null;
            GameConfigurationLoot.SetGameObjectStatus(pnl_NoVideo, false);
            SetScreens(false);
        }

      public  void InitScreen()
        {
            GameConfigurationLoot.SetGameObjectStatus(this.gameObject, true);
        }

        public void InitWatchVideoPanel(bool val, Action video)
        {
            if (val)
            {
                GameConfigurationLoot.SetGameObjectStatus(pnl_WatchVideo, val);
                // Each call adds one more listener. OnCancel and RemoveListeners clear them;
                // otherwise a later click would also run callbacks from earlier boxes.
                btn_WatchVideo.onClick.AddListener(delegate {
                    video();
                });
            }
            GameConfigurationLoot.SetGameObjectStatus(btn_OpenBox.gameObject,false);

            SetScreens(true);
        }

        public void InitNoVideoPanel(bool val)
        {
            if (val)
            {
                GameConfigurationLoot.SetGameObjectStatus(btn_Cancel.gameObject, false);
                GameConfigurationLoot.SetGameObjectStatus(pnl_NoVideo, val);
               
            }
            GameConfigurationLoot.SetGameObjectStatus(btn_OpenBox.gameObject, false);
            SetScreens(true);
        }

        public void InitCollectRewardPanel(bool val,Sprite spr, Action reward)
        {
            if (val)
            {
                img_Prize.sprite = spr;
                btn_CollectReward.onClick.AddListener(delegate
                {
                    reward();
                });
                GameConfigurationLoot.SetGameObjectStatus(pnl_WatchVideo, false);
                GameConfigurationLoot.SetGameObjectStatus(pnl_CollectReward, val);
            }
        }

        public void OnCancel()
        {
            btn_WatchVideo.onClick.RemoveAllListeners();
            btn_CollectReward.onClick.RemoveAllListeners();
            GameConfigurationLoot.SetGameObjectStatus(pnl_WatchVideo, false);
            GameConfigurationLoot.SetGameObjectStatus(pnl_CollectReward, false);
            // Hides the first child but not that child's own first child, which SetScreens also
            // toggles. The reward callback reaches here after the gift is applied.
            GameConfigurationLoot.SetGameObjectStatus(this.gameObject.transform.GetChild(0).gameObject, false);
        }

        public void RemoveListeners()
        {
            btn_CollectReward.onClick.RemoveAllListeners();
            btn_WatchVideo.onClick.RemoveAllListeners();
        }

        public void RegisterThisLootBox(LootBoxController box)
        {
            btn_OpenBox.gameObject.SetActive(true);
            this.currentLootBox = box;
        }

        public void UnRegisterThisLootBox(LootBoxController box)
        {
            // The box argument is ignored, so any exit clears whatever box is held, even if
            // another box registered later.
            btn_OpenBox.gameObject.SetActive(false);
            currentLootBox = null;
        }

        public void VideoCompleted()
        {
            // Does nothing if no box is registered, for example if the player left the trigger
            // before the video ended.
            if(currentLootBox)
            {
                InitCollectRewardPanel(true, currentLootBox.GetGiftSpr(), currentLootBox.GiveGiftToUser);
            }
        }

        void SetScreens(bool val)
        {
            // Depends on hierarchy order: child 0 of this object and child 0 of that child are the
            // panels shown and hidden together.
            GameConfigurationLoot.SetGameObjectStatus(this.transform.GetChild(0).gameObject, val);
            GameConfigurationLoot.SetGameObjectStatus(this.transform.GetChild(0).GetChild(0).gameObject, val);
        }
    }
}
