/*
 * Holds one serial driver function definition as plain public fields: identifiers and display
 * texts, ten parameter strings, a send string, receive and execute acknowledgements with their
 * timeouts, and ten return strings. It round-trips through ISerializable: GetObjectData writes
 * every field under a fixed key, and the protected constructor reads those keys back. The reader
 * tolerates data that lacks some keys by leaving those fields at their defaults. Other keys are
 * required, and deserialization fails when one is absent. A key renamed in one method must be
 * renamed in the other.
 */
using System;
using System.Text;

using System.Runtime.Serialization;

namespace SharedLibrary.Devices
{
    [Serializable]
    public class SCSerialDriverFunction : ISerializable
    {
        public string GroupName = "";
        public string ID = "";
        public string SubID = "";
        public int Icon;
        public string Name = "";
        public string ShortName = "";
        public string Info = "";

        public int Retries;

        public string Par1 = "";
        public string Par2 = "";
        public string Par3 = "";
        public string Par4 = "";
        public string Par5 = "";
        public string Par6 = "";
        public string Par7 = "";
        public string Par8 = "";
        public string Par9 = "";
        public string Par10 = "";

        public string Send = "";

        public string ReceiveAck = "";
        public int ReceiveTimeout;

        public string ExecuteAck = "";
        public int ExecuteTimeout;

        /// <summary>
        /// Ret1 to Ret3 are stored under the keys "ReturnValue1" to "ReturnValue3", while Ret4 to
        /// Ret10 use their own field names as keys.
        /// </summary>
        public string Ret1 = "";
        public string Ret2 = "";
        public string Ret3 = "";
        public string Ret4 = "";
        public string Ret5 = "";
        public string Ret6 = "";
        public string Ret7 = "";
        public string Ret8 = "";
        public string Ret9 = "";
        public string Ret10 = "";

        /// <summary>
        /// Leaves every string field at "" and the int fields at 0.
        /// </summary>
        public SCSerialDriverFunction() {}

        /// <summary>
        /// Each try block works as a unit: a missing key stops the rest of its block, so fields
        /// read before it keep their values and the fields after it keep their defaults.
        /// </summary>
        protected SCSerialDriverFunction(SerializationInfo info, StreamingContext ctxt)
        {
            // Einlesen der Allgemeinen Daten
            try { this.ID = info.GetString("ID"); }
            catch { }
            try { this.SubID = info.GetString("SubID"); }
            catch { }
            // ID, SubID and Retries are each read in their own try, so one missing key does not
            // skip the others, and a missing Retries stays 0.
            try { this.Retries = info.GetInt32("Retries"); }
            catch { }
            // GroupName, Name, ShortName, Info, Par1 to Par3 and Send are read outside any try, so
            // data lacking one of them makes the whole deserialization throw.
            this.GroupName = (string)info.GetValue("GroupName", typeof(string));
            this.Name = (string)info.GetValue("Name", typeof(string));
            this.ShortName = (string)info.GetValue("ShortName", typeof(string));
            this.Info = (string)info.GetValue("Info", typeof(string));
            // Einlesen der Parameterwerte
            this.Par1 = (string)info.GetValue("Par1", typeof(string));
            this.Par2 = (string)info.GetValue("Par2", typeof(string));
            this.Par3 = (string)info.GetValue("Par3", typeof(string));
            try
            {
                // Par4 to Par10 share one try: with Par4 to Par6 present but Par7 missing, Par7 to
                // Par10 all stay "".
                this.Par4 = (string)info.GetValue("Par4", typeof(string));
                this.Par5 = (string)info.GetValue("Par5", typeof(string));
                this.Par6 = (string)info.GetValue("Par6", typeof(string));
                this.Par7 = (string)info.GetValue("Par7", typeof(string));
                this.Par8 = (string)info.GetValue("Par8", typeof(string));
                this.Par9 = (string)info.GetValue("Par9", typeof(string));
                this.Par10 = (string)info.GetValue("Par10", typeof(string));
            }
            catch (Exception) { }
            // Einlesen des Sendedatensatzes
            this.Send = (string)info.GetValue("Send", typeof(string));
            try
            {
                // A missing Icon key leaves Icon at 0 without affecting the blocks that follow.
                this.Icon = (int)info.GetValue("Icon", typeof(int));
            }
            catch (Exception) { }
            // Einlesen der Empfangsdatensätze
            try
            {
                // If ReceiveTimeout is missing, ReceiveAck is already set but Ret1 to Ret3 keep
                // "".
                this.ReceiveAck = (string)info.GetValue("ReceiveAck", typeof(string));
                this.ReceiveTimeout = (int)info.GetValue("ReceiveTimeout", typeof(int));
                this.Ret1 = (string)info.GetValue("ReturnValue1", typeof(string));
                this.Ret2 = (string)info.GetValue("ReturnValue2", typeof(string));
                this.Ret3 = (string)info.GetValue("ReturnValue3", typeof(string));
            }
            catch (Exception) { }
            try
            {
                this.Ret4 = (string)info.GetValue("Ret4", typeof(string));
                this.Ret5 = (string)info.GetValue("Ret5", typeof(string));
                this.Ret6 = (string)info.GetValue("Ret6", typeof(string));
                this.Ret7 = (string)info.GetValue("Ret7", typeof(string));
                this.Ret8 = (string)info.GetValue("Ret8", typeof(string));
                this.Ret9 = (string)info.GetValue("Ret9", typeof(string));
                this.Ret10 = (string)info.GetValue("Ret10", typeof(string));
            }
            catch (Exception) { }
            try
            {
                // A missing ExecuteAck also skips ExecuteTimeout, which then stays 0.
                this.ExecuteAck = (string)info.GetValue("ExecuteAck", typeof(string));
                this.ExecuteTimeout = (int)info.GetValue("ExecuteTimeout", typeof(int));
            }
            catch (Exception) { }
        }


        /// <summary>
        /// System.Serializable implementation
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // Writes every field, including the optional ones, so data produced here contains all
            // keys the constructor reads.
            info.AddValue("ID", this.ID);
            info.AddValue("SubID", this.SubID);
            info.AddValue("Retries", this.Retries);

            info.AddValue("GroupName", this.GroupName);
            info.AddValue("Name", this.Name);
            info.AddValue("ShortName", this.ShortName);
            info.AddValue("Info", this.Info);

            info.AddValue("Par1", this.Par1);
            info.AddValue("Par2", this.Par2);
            info.AddValue("Par3", this.Par3);
            info.AddValue("Par4", this.Par4);
            info.AddValue("Par5", this.Par5);
            info.AddValue("Par6", this.Par6);
            info.AddValue("Par7", this.Par7);
            info.AddValue("Par8", this.Par8);
            info.AddValue("Par9", this.Par9);
            info.AddValue("Par10", this.Par10);

            info.AddValue("Send", this.Send);

            info.AddValue("Icon", this.Icon);

            info.AddValue("ReceiveAck", this.ReceiveAck);
            info.AddValue("ReceiveTimeout", this.ReceiveTimeout);
            info.AddValue("ReturnValue1", this.Ret1);
            info.AddValue("ReturnValue2", this.Ret2);
            info.AddValue("ReturnValue3", this.Ret3);
            info.AddValue("Ret4", this.Ret4);
            info.AddValue("Ret5", this.Ret5);
            info.AddValue("Ret6", this.Ret6);
            info.AddValue("Ret7", this.Ret7);
            info.AddValue("Ret8", this.Ret8);
            info.AddValue("Ret9", this.Ret9);
            info.AddValue("Ret10", this.Ret10);

            info.AddValue("ExecuteAck", this.ExecuteAck);
            info.AddValue("ExecuteTimeout", this.ExecuteTimeout);
        }
    }









}
