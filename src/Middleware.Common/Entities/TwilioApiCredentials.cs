/*
 * Holds credentials for the Twilio SMS-sending endpoint. Unlike the other credential classes here,
 * all three credential slots are plain settable properties.
 */
using System;
using MDTO = Middleware.DataModel.DTO;

namespace Middleware.Common.Entities
{
    public class TwilioApiCredentials : IAPICredentials
    {
        public MDTO.EndpointTypes Type { get { return MDTO.EndpointTypes.SMSSender; } }
        public MDTO.EndpointBrands Brand { get { return MDTO.EndpointBrands.Twilio; } }
        public string APICredential1 { get; set; }
        public string APICredential2 { get; set; }
        public string APICredential3 { get; set; }
    }
}
