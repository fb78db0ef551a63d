/*
 * Parses a discovery datagram into tagged fields and exposes the known tags as string properties.
 * Parse rejects text without the expected prefix, then reads each <name=value> pair into a
 * dictionary. Missing fields read as empty strings. Equals compares beacons by one field only.
 */
using System;
using System.Collections.Generic;
using System.Net;
namespace SCDesigner.Helper {
    public class GlobalCacheBeacon {
        /// <summary>
        /// Keys are the exact tag names, including any leading dash, such as "-UUID".
        /// </summary>
        Dictionary<String, String> _fields = new Dictionary<String, String>();
        GlobalCacheBeaconType _beaconType;
        IPAddress ipAddress;
        string TryGetField(String fieldName) {
            String result;
            _fields.TryGetValue(fieldName, out result);
            // A missing field yields "" instead of null, so callers can compare without null
            // checks.
            return result ?? "";
        }

        public GlobalCacheBeaconType BeaconType => _beaconType;
        public string UUID => TryGetField("-UUID");
        public string SDKClass => TryGetField("-SDKClass");
        public string Make => TryGetField("-Make");
        public string Model => TryGetField("-Model");
        public string Revision => TryGetField("-Revision");
        public string PCBPartNumber => TryGetField("-PCB_PN");
        public string ConfigName => TryGetField("Config-Name");
        public string ConfigURL => TryGetField("Config-URL");
        public IPAddress IPAddress { get => ipAddress; set => ipAddress = value; }

        public static GlobalCacheBeacon Parse(String args) {
            if (!args.StartsWith("AMXB"))
                return null;
            GlobalCacheBeacon beaconData = new GlobalCacheBeacon();
            beaconData._beaconType = GlobalCacheBeaconType.AMXB;

            // Tracing "AMXB<-UUID=x1><-Make=y>": the first '<' is found past the prefix, which
            // adds "-UUID"="x1". The rest, "<-Make=y>", is handled the same way, and the loop
            // stops once no '<' remains.
            while (args.Length > 0) {
                int indexStart = args.IndexOf('<');
                int indexClose = args.IndexOf('>', indexStart + 1);
                if (indexStart < 0)
                    break;
                String expression = args.Substring(indexStart + 1, indexClose - indexStart - 1);
                int indexFieldSep = expression.IndexOf('=');
                String field = expression.Substring(0, indexFieldSep);
                String fieldVal = expression.Substring(indexFieldSep + 1);
                // When a tag name repeats, the later value overwrites the earlier one.
                beaconData._fields[field] = fieldVal;
                args = args.Substring(indexClose + 1);
            }
            return beaconData;
        }

        /// <summary>
        /// Only PCBPartNumber is compared, so two beacons that both lack that field are equal,
        /// because each returns "".
        /// </summary>
        public override Boolean Equals(object obj) {
            if (obj is GlobalCacheBeacon) {
                GlobalCacheBeacon beacon = (GlobalCacheBeacon)obj;
                if (this.PCBPartNumber == beacon.PCBPartNumber)
                    return true;
            }
            return false;
        }
    }
}
