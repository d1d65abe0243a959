/*
 * Alert holds one alert record and matches the Alerts table. There, ID is an autoincrementing key
 * and SelectionNumber is the only nullable number.
 */
using System;

namespace DrasaRex.Client.Service.Library
{
    public class Alert
    {
        public int ID { get; set; }
        public DateTime LastSent { get; set; }
        public int? SelectionNumber { get; set; }
        public string Subject { get; set; }
    }
}
