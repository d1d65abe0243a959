/*
 * Software products. Unspecified is 0. SoftwareVersionStatusRequestDTO uses this enum to name the
 * product that a request refers to.
 */
namespace Middleware.DataModel.DTO
{
    public enum Softwares
    {
        Unspecified = 0,
        CafeCurveUI = 1,
        CafeCurveServiceMenu = 2,
        CafeCurveFMSClient = 3,
        DiscoverUI = 4,
        KioskUI = 5,
        SavantUIUS = 6,
        UCBFirmware = 7,
        VMF = 8,
        DrasaRexFMSClient = 9,
        LYNKSoftwareUS = 10,
        LYNKSoftwareCanada = 11,
        SavantUICanada = 12
    }
}
