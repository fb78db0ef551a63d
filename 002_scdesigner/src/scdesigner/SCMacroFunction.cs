/*
 * Represents a named macro function as an ordered array of SCEvent objects plus a RemoteIndex,
 * serialized by hand through ISerializable under the keys Name, Events and RemoteIndex.
 * EventString joins the event names for display. Clone builds a copy whose name gets a suffix so
 * it does not clash with existing macro function names.
 */
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace scdesigner
{
    [System.Serializable]
    public class SCMacroFunction: ISerializable
    {
        public int RemoteIndex;
        public SCEvent[] Events = new SCEvent[0];
        public string Name = "";
        public SCMacroFunction(string Name)
        {
            this.Name = Name;
        }
        public SCMacroFunction()
        {
        }
        public SCMacroFunction (SerializationInfo info, StreamingContext ctxt)
        {
            Name = (string)info.GetValue("Name", typeof(string));
            Events = (SCEvent[])info.GetValue("Events", typeof(SCEvent[]));
            try
            {
                // SerializationInfo.GetValue throws when the key is absent; the empty catch leaves
                // RemoteIndex at 0 for stored data that lacks it.
                RemoteIndex = (int)info.GetValue("RemoteIndex", typeof(int));
            }
            catch (System.Exception) {}
        }
        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("Name", Name);
            info.AddValue("Events", Events);
            info.AddValue("RemoteIndex", RemoteIndex);
        }
        public string EventString
        { 
            get
            {
                string name = "";
                // Events named A, B and C give "A, B, C"; an empty array gives "".
                for (int j = 0; j < Events.Length; j++)
                {
                    name += Events[j].Name;
                    if (j < Events.Length - 1)
                    {
                        name += ", ";
                    }
                }
                return name;
            }
        }
        internal SCMacroFunction Clone()
        {
            SCMacroFunction func = new SCMacroFunction();
            // Array.Clone is shallow: the clone gets its own array but shares the same SCEvent
            // instances.
            func.Events = (SCEvent[])this.Events.Clone();
            // The new name is the original name, an underscore, then whatever FindUniqueIndex
            // returns for that prefix among all macro function names.
            func.Name = this.Name + "_" + SCDesigner.App.FindUniqueIndex(SCDesigner.Project.getAllMacroFunctionNames(), this.Name + "_");
            func.RemoteIndex = this.RemoteIndex;
            return func;
        }
    }
}
