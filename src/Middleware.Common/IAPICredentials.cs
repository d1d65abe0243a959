/*
 * Common shape for endpoint credentials: a fixed endpoint type and brand plus three generic string
 * slots. Implementations may reject a slot with NotSupportedException.
 */
using System;
using M = Middleware.DataModel; // Abbreviation
using MDTO = Middleware.DataModel.DTO;

namespace Middleware.Common
{
    public interface IAPICredentials
    {
        public MDTO.EndpointTypes Type { get; }
        public MDTO.EndpointBrands Brand { get; }
        public string APICredential1 { get; set; }
        public string APICredential2 { get; set; }
        public string APICredential3 { get; set; }
    }
}
