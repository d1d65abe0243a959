/*
 * Top-level equipment categories. Unspecified is 0, so it is the default value.
 */
namespace Middleware.DataModel.DTO
{
    public enum EquipmentClasses
    {
        Unspecified = 0,
        MarketTerminal = 1,
        Coffee = 2,
        VendingMachine = 3
    }
}
