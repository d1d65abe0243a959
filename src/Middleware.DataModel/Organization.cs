/*
 * Entity for an organization row. It holds address, contact and regional details, feature flags,
 * two API key Guids, optional map coordinates, receipt message templates and currency. Navigation
 * properties lead to its endpoints, equipment, single TalveNoConfig, country and clients. The
 * scalar properties map to Organization columns by name. The collection navigations have no
 * initializer, so a new instance has null lists until the data layer loads or assigns them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace Middleware.DataModel
{
    public class Organization
    {
        public int     Id                                          { get; set; }    // PK - Organization.[Id]
        public string  Name                                        { get; set; }    //      Organization.[Name]
        public string  Address1                                    { get; set; }    //      Organization.[Address1]
        public string  Address2                                    { get; set; }    //      Organization.[Address2]
        public string  City                                        { get; set; }    //      Organization.[City]
        public string  StateProvince                               { get; set; }    //      Organization.[StateProvince]
        public string  PostalCode                                  { get; set; }    //      Organization.[PostalCode]
        /// <summary>
        /// CountryId holds the key that the Country navigation resolves. It is a non-nullable int,
        /// so every organization row carries a country value.
        /// </summary>
        public int     CountryId                                   { get; set; }    //      Organization.[CountryId]
        public string  PhoneNo                                     { get; set; }    //      Organization.[PhoneNo]
        public string  WebsiteUrl                                  { get; set; }    //      Organization.[WebsiteUrl]
        public DateTime Created                                    { get; set; }    //      Organization.[Created]
        /// <summary>
        /// LastUpdated is nullable, unlike Created, so an organization that was never updated can
        /// hold null here.
        /// </summary>
        public DateTime? LastUpdated                               { get; set; }    //      Organization.[LastUpdated]
        /// <summary>
        /// TimeZone is free text, and nothing in this class checks it against known zone ids.
        /// </summary>
        public string  TimeZone                                    { get; set; }    //      Organization.[TimeZone]
        /// <summary>
        /// The equipment and operator keys are separate Guids, so one can be replaced without
        /// changing the other.
        /// </summary>
        public Guid    EquipmentApiKey                             { get; set; }    //      Organization.[EquipmentApiKey]
        public Guid    OperatorApiKey                              { get; set; }    //      Organization.[OperatorApiKey]
        /// <summary>
        /// The bool flags are non-nullable and default to false on a new instance, so each row
        /// stores an explicit true or false.
        /// </summary>
        public bool    Active                                      { get; set; }    //      Organization.[Active]
        public bool    AllowGeneratedSales                         { get; set; }    //      Organization.[AllowGeneratedSales]
        public bool    SelfServe                                   { get; set; }    //      Organization.[SelfServe]
        public bool    Canteen                                     { get; set; }    //      Organization.[Canteen]
        public bool    CokeBottler                                 { get; set; }    //      Organization.[CokeBottler]
        public bool    TeamViewerPurchased                         { get; set; }    //      Organization.[TeamViewerPurchased]
        public string  CustomerNum                                 { get; set; }    //      Organization.[CustomerNum]
        /// <summary>
        /// decimal(9,6) keeps six decimal places and up to three integer digits. That is enough for
        /// the ±180 longitude and ±90 latitude ranges, and both values are nullable.
        /// </summary>
        [Column(TypeName = "decimal(9,6)")]
        public decimal? Longitude                                  { get; set; }    //      Organization.[Longitude]
        [Column(TypeName = "decimal(9,6)")]    
        public decimal? Latitude                                   { get; set; }    //      Organization.[Latitude]
        public string  ReceiptEmailFromName                        { get; set; }    //      Organization.[ReceiptEmailFromName]
        public string  ReceiptEmailFromAddress                     { get; set; }    //      Organization.[ReceiptEmailFromAddress]
        public string  ReceiptEmailSubjectTemplate                 { get; set; }    //      Organization.[ReceiptEmailSubjectTemplate]
        public string  ReceiptEmailBodyTemplate                    { get; set; }    //      Organization.[ReceiptEmailBodyTemplate]
        public string  ReceiptSMSTemplate                          { get; set; }    //      Organization.[ReceiptSMSTemplate]
        public string  Currency                                    { get; set; }    //      Organization.[Currency]

        // Navigation Properties
        public virtual List<Endpoint>    Endpoints                 { get; set; }    // FK (Endpoint.OrganizationId)
        /// <summary>
        /// A null collection here means not loaded or not assigned, so check for null before
        /// iterating.
        /// </summary>
        public virtual List<Equipment>   Equipment                 { get; set; }    // FK (Equipment.OrganizationId)
        /// <summary>
        /// This is a single reference, not a list, and the TalveNoConfig class carries the matching
        /// OrganizationId.
        /// </summary>
        public virtual TalveNoConfig   TalveNoConfig           { get; set; }    // FK (TalveNoConfig.OrganizationId)
        public virtual Country           Country                   { get; set; }    // FK (Country.Id)
        public virtual List<Client>      Clients                   { get; set; }    // FK (Client.OrganizationId)
    }
}
