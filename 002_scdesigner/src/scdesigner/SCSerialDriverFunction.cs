using System;
using System.Runtime.Serialization;

namespace scdesigner
{
    /// <summary>
    /// Holds data regarding the execution of a serial driver function.
    /// </summary>
    [Serializable]
    public class SCSerialDriverFunction : ISerializable
    {
        /// <summary>
        /// Name of the group the serial driver function belongs to.
        /// </summary>
        public String GroupName, Name, ShortName, Info, Par1, Par2, Par3, Par4, Par5, Par6, Par7, Par8, Par9, Par10, Send;
        /// <summary>
        /// Index of the icon used for representing this function in menus and such.
        /// </summary>
        public int Icon;
        /// <summary>
        /// Response to receive before executing the function.
        /// </summary>
        public String ReceiveAck;
        /// <summary>
        /// Response to receive when te function has been executed.
        /// </summary>
        public String ExecuteAck;
        /// <summary>
        /// Maximum timespan in miliseconds to wait for a response after executing the command.
        /// </summary>
        public int ReceiveTimeout;
        /// <summary>
        /// Maximum timespan in milliseconds to wait for a response after executing the command.
        /// </summary>
        public int ExecuteTimeout;
        /// <summary>
        /// Placeholder for the first return value of the function.
        /// </summary>
        public String Ret1 = "Ret1";
        /// <summary>
        /// Placeholder for the second return value of the function.
        /// </summary>
        public String Ret2 = "Ret2";
        /// <summary>
        /// Placeholder for the third return value of the function.
        /// </summary>
        public String Ret3 = "Ret3";
        /// <summary>
        /// Placeholder for the fourth return value of the function.
        /// </summary>
        public String Ret4 = "Ret4";
        /// <summary>
        /// Placeholder for the fifth return value of the function.
        /// </summary>
        public String Ret5 = "Ret5";
        /// <summary>
        /// Placeholder for the sixth return value of the function.
        /// </summary>
        public String Ret6 = "Ret6";
        /// <summary>
        /// Placeholder for the seventh return value of the function.
        /// </summary>
        public String Ret7 = "Ret7";
        /// <summary>
        /// Placeholder for the eighth return value of the function.
        /// </summary>
        public String Ret8 = "Ret8";
        /// <summary>
        /// Placeholder for the ninth return value of the function.
        /// </summary>
        public String Ret9 = "Ret9";
        /// <summary>
        /// Placeholder for the tenth return value of the function.
        /// </summary>
        public String Ret10 = "Ret10";


        /// <summary>
        /// Default constructor.
        /// </summary>
        public SCSerialDriverFunction()
        {
        }

        /// <summary>
        /// Properties deserialization constructor method
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="ctxt">Streaming context</param>
        public SCSerialDriverFunction(SerializationInfo info, StreamingContext ctxt)
        {
            // GroupName through Par3 are read without a guard, so a stream that lacks any of these
            // keys makes GetValue throw and deserialization fails.
            GroupName = (String)info.GetValue("GroupName", typeof(String));
            Name = (String)info.GetValue("Name", typeof(String));
            ShortName = (String)info.GetValue("ShortName", typeof(String));
            Info = (String)info.GetValue("Info", typeof(String));
            Par1 = (String)info.GetValue("Par1", typeof(String));
            Par2 = (String)info.GetValue("Par2", typeof(String));
            Par3 = (String)info.GetValue("Par3", typeof(String));
            // Par4 to Par10 share one try block, so the first missing key leaves it and every
            // later Par field in the block null.
            try
            {
                Par4 = (String)info.GetValue("Par4", typeof(String));
                Par5 = (String)info.GetValue("Par5", typeof(String));
                Par6 = (String)info.GetValue("Par6", typeof(String));
                Par7 = (String)info.GetValue("Par7", typeof(String));
                Par8 = (String)info.GetValue("Par8", typeof(String));
                Par9 = (String)info.GetValue("Par9", typeof(String));
                Par10 = (String)info.GetValue("Par10", typeof(String));
            }
            catch (Exception)
            {
            }
            // Send is read without a guard, like the first fields, so it must be present in every
            // stream.
            Send = (String)info.GetValue("Send", typeof(String));

            // A missing Icon key leaves the icon index at 0.
            try
            {
                Icon = (int)info.GetValue("Icon", typeof(int));
            }
            catch (Exception)
            {
            }
            // The keys for the first three return values are "ReturnValue1" to "ReturnValue3", not
            // "Ret1" to "Ret3". If ReceiveAck or ReceiveTimeout is missing, Ret1 to Ret3 are
            // skipped as well and keep their "Ret1" to "Ret3" initializers.
            try
            {
                ReceiveAck = (String)info.GetValue("ReceiveAck", typeof(String));
                ReceiveTimeout = (int)info.GetValue("ReceiveTimeout", typeof(int));
                Ret1 = (String)info.GetValue("ReturnValue1", typeof(String));
                Ret2 = (String)info.GetValue("ReturnValue2", typeof(String));
                Ret3 = (String)info.GetValue("ReturnValue3", typeof(String));
            }
            catch (Exception)
            {
            }
            // Field initializers run before this constructor body, so a stream without these keys
            // leaves Ret4 to Ret10 at their "Ret4" to "Ret10" defaults.
            try
            {
                Ret4 = (String)info.GetValue("Ret4", typeof(String));
                Ret5 = (String)info.GetValue("Ret5", typeof(String));
                Ret6 = (String)info.GetValue("Ret6", typeof(String));
                Ret7 = (String)info.GetValue("Ret7", typeof(String));
                Ret8 = (String)info.GetValue("Ret8", typeof(String));
                Ret9 = (String)info.GetValue("Ret9", typeof(String));
                Ret10 = (String)info.GetValue("Ret10", typeof(String));
            }
            catch (Exception)
            {
            }
            // If either key is missing, ExecuteAck stays null and ExecuteTimeout stays 0.
            try
            {
                ExecuteAck = (String)info.GetValue("ExecuteAck", typeof(String));
                ExecuteTimeout = (int)info.GetValue("ExecuteTimeout", typeof(int));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Serialization method
        /// </summary>
        /// <param name="info">Serialization information</param>
        /// <param name="ctxt">Serialization context</param>
        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // Every key written here must match, by exact name, a key read in the deserialization
            // constructor. Renaming a key on one side only silently drops that value on load.
            info.AddValue("GroupName", GroupName);
            info.AddValue("Name", Name);
            info.AddValue("ShortName", ShortName);
            info.AddValue("Info", Info);
            info.AddValue("Par1", Par1);
            info.AddValue("Par2", Par2);
            info.AddValue("Par3", Par3);
            info.AddValue("Par4", Par4);
            info.AddValue("Par5", Par5);
            info.AddValue("Par6", Par6);
            info.AddValue("Par7", Par7);
            info.AddValue("Par8", Par8);
            info.AddValue("Par9", Par9);
            info.AddValue("Par10", Par10);
            info.AddValue("Send", Send);
            info.AddValue("Icon", Icon);
            info.AddValue("ReceiveAck", ReceiveAck);
            info.AddValue("ReceiveTimeout", ReceiveTimeout);
            // These three keys keep the "ReturnValue" naming so existing streams still load. The
            // later return values use the "Ret" prefix.
            info.AddValue("ReturnValue1", Ret1);
            info.AddValue("ReturnValue2", Ret2);
            info.AddValue("ReturnValue3", Ret3);
            info.AddValue("Ret4", Ret4);
            info.AddValue("Ret5", Ret5);
            info.AddValue("Ret6", Ret6);
            info.AddValue("Ret7", Ret7);
            info.AddValue("Ret8", Ret8);
            info.AddValue("Ret9", Ret9);
            info.AddValue("Ret10", Ret10);
            info.AddValue("ExecuteAck", ExecuteAck);
            info.AddValue("ExecuteTimeout", ExecuteTimeout);
        }
    }
}
