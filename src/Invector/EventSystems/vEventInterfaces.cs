/*
 * Defines contracts for objects that take vDamage and for melee fighters, which toggle attack
 * windows, react to recoil and received attacks, and expose their character.
 */
namespace Invector.EventSystems
{
    public interface vIDamageReceiver
    {
        void TakeDamage(vDamage damage, bool hitReaction = true);
    }

    public interface vIMeleeFighter
    {
        void OnEnableAttack();
        void OnDisableAttack();
        void ResetAttackTriggers();
        void BreakAttack(int breakAtkID);
        void OnRecoil(int recoilID);
        void OnReceiveAttack(vDamage damage, vIMeleeFighter attacker);
        Invector.CharacterController.vCharacter Character();
    }
}
