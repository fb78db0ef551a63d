using System;

namespace scdesigner
{
    /// <summary>
    /// Holds one audio channel's current level and keeps every fader in AssociatedFaders at that
    /// level.
    /// </summary>
    public class SCAudioChannelLinkage
    {
        public SCFaderBase[] AssociatedFaders = new SCFaderBase[0];
        public int Index;
        private int ChannelValue;
        private object[] toSend;

        public SCAudioChannelLinkage(int Index)
        {
            this.Index = Index;
        }

        public int Value { get { return ChannelValue; } }

        /// <summary>
        /// Each Fader will have its Value adjusted to the Value of this Linkage
        /// Attention: This is the Logarithmic Value of the fader while the Hardware is using a transformed scale
        /// </summary>
        public void SetValue(int Value, SCObject Sender)
        {
            // A null Sender means the value comes from the hardware, so it is mapped onto the
            // fader scale: f = V^0.4 * 32767^0.6. For example, 32767 stays 32767 and 1 becomes
            // about 512. Zero gives Log(0) = -infinity, which ends up as 0.
            if (Sender == null)
            {
                //logarithmic transformation reversed
                float f;
                f = ((float)(Math.Log((float)Value) + 2.5 * Math.Log((float)(32767f / Math.Pow(32767f, 4 / (10d))))) / 2.5f);
                f = (float)Math.Pow(Math.E, f);
                f = Math.Max(0, f);
                f = Math.Min(32767f, f);
                Value = (int)f;
            }
            //only act if the value has
            //-only been changed via mouse or 
            //-a faders property
            if (Value != ChannelValue)
            {
                //adopt value and call associated faders
                ChannelValue = Value;
                // A new array is made on each change because BeginInvoke runs later, and a shared
                // array would hand queued calls a newer value.
                toSend = new object[1];
                toSend[0] = ChannelValue;

                for (int i = 0; i < AssociatedFaders.Length; i++)
                {
                    // The fader that caused the change is skipped so it is not sent its own value
                    // back.
                    if ((Sender == null) || (!Sender.Equals(AssociatedFaders[i])))
                    {
                        // Faders already at the value get no queued update.
                        if (AssociatedFaders[i].Value != ChannelValue)
                            SCDesigner.Project.ActivePage.BeginInvoke(AssociatedFaders[i].updateDelegate, toSend);
                    }

                }
            }
        }
    }
}
