/*
 * Equipment models; Unspecified is 0, and the rest follow from 1 to 6.
 */
namespace Middleware.DataModel
{
    public enum EquipmentTypes
    {
        Unspecified = 0,
        Kiosk,
        CafeCurve,
        Venture,
        Discover,
        KioskRev2,
        DrasaRex
    }
}
