using System;

namespace scdesigner
{
    /// <summary>
    /// Linkage object, used for synchronizing SCButtons.
    /// </summary>
    public class SCSwitchLinkage
    {
        /// <summary>
        /// Linkage Index
        /// </summary>
        public int Index;

        /// <summary>
        /// Associated SCButton objects.
        /// </summary>
        public SCButton[] AssociatedButtons = new SCButton[0];

        /// <summary>
        /// Stores current value.
        /// </summary>
        private int ChannelValue;

        /// <summary>
        /// Datatype to send when updating Buttons.
        /// </summary>
        private object[] toSend;

        /// <summary>
        /// Returns a new instance of the SCSwitchLinkage class.
        /// </summary>
        /// <param name="Index">Desired index of the SCSwitchLinkage object</param>
        public SCSwitchLinkage(int Index)
        {
            this.Index = Index;
        }

        /// <summary>
        /// Passes a new value to the associated buttons.
        /// </summary>
        /// <param name="Value">Value to pass.</param>
        public void SetValue(int Value, SCObject Sender)
        {
            // A value equal to the stored one is ignored, so repeating a value notifies nobody.
            // ChannelValue starts at 0, so a first SetValue(0, ...) also sends nothing.
            if (ChannelValue != Value)
            {
                this.ChannelValue = Value;
                this.toSend = new object[] {Value};

                for (int _i = 0; _i < this.AssociatedButtons.Length; _i++)
                {
                    // The sender is skipped because it already shows the value. A null sender
                    // means every associated button is updated.
                    if (Sender == null || !Sender.Equals(this.AssociatedButtons[_i]))
                    {
                        // toSend is a one-element array because Invoke passes delegate arguments
                        // as an object array.
                        SCDesigner.Project.ActivePage.Invoke(this.AssociatedButtons[_i].updateDelegate, toSend);
                    }
                }
            }
        }
    }
}
