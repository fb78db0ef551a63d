using System;

namespace scdesigner
{
    /// <summary>
    /// Linkage object, used for synchronizing SCFaderBases.
    /// </summary>
    public class SCFaderLinkage
    {
        /// <summary>
        /// Index of the SCFaderLinkage object.
        /// </summary>
        public int Index;

        /// <summary>
        /// Associated SCFaderBase objects.
        /// </summary>
        public SCFaderBase[] AssociatedFaders = new SCFaderBase[0];

        /// <summary>
        /// For storing the current value.
        /// </summary>
        private int ChannelValue;

        /// <summary>
        /// The data type to pass to the updateValue() delegates.
        /// </summary>
        private object[] toSend;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="Index">Desired index of the SCFaderLinkage object.</param>
        public SCFaderLinkage(int Index)
        {
            this.Index = Index;
        }

        /// <summary>
        /// SetValue method.
        /// </summary>
        /// <param name="Value">Value to set in all associated faders.</param>
        public void SetValue(int Value, SCObject Sender)
        {
            // Repeated values are ignored. Because ChannelValue starts at 0, an initial value of 0
            // is never pushed to the faders.
            if (Value != this.ChannelValue)
            {
                this.ChannelValue = Value;
                this.toSend = new object[] {Value};

                for (int _i = 0; _i < this.AssociatedFaders.Length; _i++)
                {
                    // The fader that caused the change is skipped. A null sender includes every
                    // fader.
                    if (Sender == null || !Sender.Equals(this.AssociatedFaders[_i]))
                    {
                        // Faders that already hold the value, or that report IsBusy, are skipped.
                        // A busy fader is not retried by this call and only catches up on a later,
                        // different value.
                        if (AssociatedFaders[_i].Value != this.ChannelValue && !this.AssociatedFaders[_i].IsBusy)
                        {
                            SCDesigner.Project.ActivePage.Invoke(this.AssociatedFaders[_i].updateDelegate, toSend);
                        }
                    }
                }
            }
        }
    }
}
