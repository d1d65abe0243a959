/*
 * Names two config file kinds, numbered from zero in declaration order.
 */
namespace DrasaRex.Client.Service.Library
{
    public enum VmfConfigFileType
    {
        /// <summary>
        /// This member is the enum's default value, since it is zero.
        /// </summary>
        VmfServiceUserConfig,
        VmfMsaProviderUserConfig,
    }
}
