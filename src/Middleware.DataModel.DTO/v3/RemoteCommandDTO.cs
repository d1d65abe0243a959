/*
 * Carries one remote command as a single string, with no parsing here.
 */
namespace Middleware.DataModel.DTO.v3
{
    public class RemoteCommandDTO
    {
        public string Command { get; set; }
    }
}
