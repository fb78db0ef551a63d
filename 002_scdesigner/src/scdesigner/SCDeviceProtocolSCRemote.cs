/*
 * Turns button messages from a serial remote into macro function runs, and passes outgoing bytes
 * through unchanged. ButtonAssociations maps a 1-based button number to an index in the project's
 * MacroFunctions.
 */
using System;

namespace scdesigner
{
    public class SCDeviceProtocolSCRemote : SCDeviceProtocol
    {
        public const int MAX_MESSAGE_BYTES = 100;
        public const byte START_BYTE = 255;
        public const byte STOP_BYTE = 254;
        public const byte SPECIAL_BYTE = 253;
        public int[] ButtonAssociations;

        public override void Initialize()
        {
            // For serial clients, DTR is turned on and RTS off; other connection types are left as
            // they are.
            if (Connection.GetType() == typeof(SCSerialClient))
            {
                ((SCSerialClient)Connection).Client.DtrEnable = true;
                ((SCSerialClient)Connection).Client.RtsEnable = false;
            }
        }

        public override byte[] ProcessOutput(byte[] bytes_out)
        {
            return bytes_out;
        }

        // Processes incoming messages from the SCRemote and executes
        // the corresponding Macro Function
        public override void ProcessInput(byte[] bytes_in)
        {
            try
            {
                // A five-byte frame framed by '?' takes the button number from byte 3, and any
                // other frame takes it from byte 2. Example: {'?', x, y, 2, '?'} runs
                // ButtonAssociations[1]. Button 0, a short frame or a null array throws and the
                // message is discarded.
                if (bytes_in.Length == 5 && bytes_in[0] == '?' && bytes_in[4] == '?')
                {
                    MacroFunctionExecute(ButtonAssociations[bytes_in[3] - 1]);
                }
                else
                {
                    MacroFunctionExecute(ButtonAssociations[bytes_in[2] - 1]);
                }
            }
            catch (Exception) { }//Discard bad messages
        }

        private void MacroFunctionExecute(int p)
        {
            // An index below 0 or at or past the number of macro functions is ignored.
            if (SCDesigner.Project != null && SCDesigner.Project.MacroFunctions.Length > p && p >= 0)
            {
                // The macro's events run with the OnChange trigger, and the executor is disposed
                // once Start returns.
                using (SCEventExecutor EE = new SCEventExecutor(
                    SCDesigner.Project.MacroFunctions[p].Events,
                    new EventTrigger[] { EventTrigger.OnChange }))
                {
                    EE.Start(false);
                }
            }
        }

        public override void Shutdown()
        {
        }
    }
}
