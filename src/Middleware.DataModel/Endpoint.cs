/*
 * Endpoint kinds with explicit values from 1, so the default value 0 matches no named member.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Middleware.DataModel
{
    public enum EndpointTypesEnum
    {
        VMS = 1,
        DataProcessor = 2
    }
}
