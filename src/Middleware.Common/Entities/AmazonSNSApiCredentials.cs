/*
 * Holds credentials for the AmazonSNS SMS-sending endpoint, with a fixed Type and Brand and two
 * usable credential slots.
 */
using System;
using MDTO = Middleware.DataModel.DTO;

namespace Middleware.Common.Entities
{
    public class AmazonSNSApiCredentials : IAPICredentials
    {
        public MDTO.EndpointTypes Type { get { return MDTO.EndpointTypes.SMSSender; } }
        public MDTO.EndpointBrands Brand { get { return MDTO.EndpointBrands.AmazonSNS; } }
        public string APICredential1 { get; set; }
        public string APICredential2 { get; set; }
        /// <summary>
        /// Reading or writing this slot throws NotSupportedException.
        /// </summary>
        public string APICredential3 { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
    }
}
