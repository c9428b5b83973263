/*
 * Declares the item manager's slot callback delegates, the equip and unequip contract, and the
 * enums for item attributes and item kinds.
 */
using System.Collections.Generic;

namespace Invector.ItemManager
{
    public delegate void ItemSlotEvent(vItemSlot item);
    public delegate void OnCompleteSlotList(List<vItemSlot> slots);
    public delegate void OnSelectSlot(vItemSlot slot);
    public delegate void OnSubmitSlot(vItemSlot slot);

    public interface vIEquipment
    {
        void OnEquip(vItem item);
        void OnUnequip(vItem item);
    }

    /// <summary>
    /// Attribute kinds an item can carry, such as health, ammo count and maximum stamina.
    /// </summary>
    public enum vItemAttributes
    {
        Health,
        Stamina,
        Damage,
        StaminaCost,
        DefenseRate,
        DefenseRange,
        AmmoCount,
        MaxHealth,
        MaxStamina
    }

    public enum vItemType
    {
        Consumable,
        MeleeWeapon,
        Shooter,
        Ammo
    }
}
