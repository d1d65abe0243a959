/*
 * Holds the single credential for the SendGrid email-sending endpoint. Type and Brand are fixed.
 */
using System;
using MDTO = Middleware.DataModel.DTO;

namespace Middleware.Common.Entities
{
    public class SendGridApiCredentials : IAPICredentials
    {
        public MDTO.EndpointTypes Type { get { return MDTO.EndpointTypes.EmailSender; } }
        public MDTO.EndpointBrands Brand { get { return MDTO.EndpointBrands.SendGrid; } }
        public string APICredential1 { get; set; }
        /// <summary>
        /// The second and third slots both throw NotSupportedException on get and set, so only
        /// APICredential1 can be read or written.
        /// </summary>
        public string APICredential2 { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public string APICredential3 { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
    }
}
