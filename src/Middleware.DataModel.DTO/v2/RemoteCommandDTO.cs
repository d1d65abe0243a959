/*
 * Carries a command as free text rather than as a RemoteCommands value.
 */
namespace Middleware.DataModel.DTO.v2
{
    public class RemoteCommandDTO
    {
        public string Command { get; set; }
    }
}
