/*
 * Equipment models. Unspecified is 0, the default, and the rest use explicit values 1 to 9.
 */
namespace Middleware.DataModel.DTO
{
    public enum EquipmentTypes
    {
        Unspecified = 0,
        Kiosk = 1,
        CafeCurve = 2,
        VETouch = 3,
        Discover = 4,
        KioskRev2 = 5,
        DrasaRex = 6,
        Savant = 7,
        MiniKiosk = 8,
        DijiTouch = 9,
    }
}
