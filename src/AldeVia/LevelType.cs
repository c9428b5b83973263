/*
 * Lists the level kinds, from killing and vehicle stealing to box delivery.
 */
namespace AldeVia
{
    public enum LevelType
    {
        Ultimate_Killing,
        Kill_Gangsters,
        Vehicle_Steeling_Roaming,
        Bike_Steeling_Roaming,
        Box_Delivery,
        Agent_PickDrop,
        Superman_kill,
        Kill_Civillians
    }
}
