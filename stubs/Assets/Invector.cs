// Stand-in for the Invector third-person controller package: only what the game's scripts call.
using UnityEngine;

namespace Invector
{
    public class vDamage { public float damageValue; }
}

namespace Invector.CharacterController
{
    public class vCharacter : MonoBehaviour
    {
        public float maxHealth = 100, currentHealth = 100;
    }

    public class vThirdPersonController : vCharacter
    {
        public void TakeDamage(float damage) { currentHealth -= damage; }
    }
}

namespace Invector.ItemManager
{
    public class vItem { }
    public class vItemSlot : MonoBehaviour { }
}

public class vShooterWeapon : MonoBehaviour { }

public class vShooterManager : MonoBehaviour
{
    public GameObject rightWeapon;
    public void SetRightWeapon(GameObject weapon) { rightWeapon = weapon; }
}

public class vMeleeManager : MonoBehaviour
{
    public GameObject rightWeapon;
    public void SetRightWeapon(GameObject weapon) { rightWeapon = weapon; }
}

public class vCollectShooterMeleeControl : MonoBehaviour
{
    public void dropMyWeapon()
    {
        GetComponent<vShooterManager>().SetRightWeapon(null);
        GetComponent<vMeleeManager>().SetRightWeapon(null);
    }
}
