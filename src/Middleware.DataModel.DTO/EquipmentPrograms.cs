/*
 * Equipment programs, grouped by class through their name prefixes. Values are explicit, so the
 * later additions 10 and 11 sit outside their group's range without renumbering the others.
 */
namespace Middleware.DataModel.DTO
{
    public enum EquipmentPrograms
    {
        MarketTerminalNone = 1,
        MarketTerminalUSAT = 2,
        MarketTerminalTalveNo = 3,
        MarketTerminalMMR = 4,
        MarketTerminalNayax = 5,
        MarketTerminalCocaColaSwipe = 6,

        VendingMachineAutomatedRetail = 7,
        VendingMachineFoodVending = 8,

        CoffeeNone = 9,

        MarketTerminalTalveNoLYNK = 10,
        MarketTerminalMMRLYNK = 11,
    }
}
