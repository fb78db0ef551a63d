/*
 * Holds one slave station's id, status code, name and IP, and maps the status code to a short
 * label.
 */
using System;

namespace scdesigner
{
    /// <summary>
    /// Defines a slave station in wings platinum media environment.
    /// </summary>
    public class SCWingsPlatinumSlave
    {
        /// <summary>
        /// The field defaults are -1 and empty strings, but the only constructor overwrites all
        /// four.
        /// </summary>
        public Int64 ID = -1;
        public Int64 Status = -1;
        public String Name = "";
        public String IP = "";

        public SCWingsPlatinumSlave(Int64 ID, Int64 Status, String Name, String IP)
        {
            this.ID = ID;
            this.Status = Status;
            this.Name = Name;
            this.IP = IP;
        }

        public String StatusText
        {
            get
            {
                // Codes 0 to 3 map to fixed labels. Any other value, including the default -1,
                // yields "?".
                switch (Status)
                {
                    case 0: { return "OK"; }
                    case 1: { return "Busy"; }
                    case 2: { return "Error"; }
                    case 3: { return "Show"; }
                }

                return "?";
            }
        }
    }
}
