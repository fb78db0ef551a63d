/*
 * Implements a pass-through device protocol: outgoing bytes leave unchanged, and incoming bytes
 * are matched against the controller's list of awaited responses. Each awaited response carries a
 * template (ValueToWaitFor) whose parameter placeholders mark where values sit. When the input
 * fits a template, the selected value is cut out and handed to SCDesigner.App.ValueProcessor for
 * the waiting sender, and the entry is dropped. ProcessInput and CleanUpAwaitedResponsesList lock
 * this instance and both edit Connection.Controller.AwaitedResponses, and cleanup runs after every
 * non-empty input so expired entries are pruned. Initialize and Shutdown only toggle
 * Connection.Connected.
 */
using System;
using System.Text;
using scdesigner;

namespace scdesigner
{
    public class SCDeviceProtocolRaw : SCDeviceProtocol
    {
        /// <summary>
        /// Marks the connection as connected with no handshake; Shutdown clears the flag again.
        /// </summary>
        public override void Initialize()
        {
            Connection.Connected = true;
        }

        /// <summary>
        /// This method has nothing to do.
        /// </summary>
        /// <param name="bytes_out"></param>
        /// <returns></returns>
        public override Byte[] ProcessOutput(Byte[] bytes_out)
        {
            return (bytes_out);
        }

        /// <summary>
        /// Entry point for received bytes. Null or empty input does nothing, not even cleanup. An
        /// exception during matching is swallowed, so it abandons the remaining responses for this
        /// call but still lets cleanup run.
        /// </summary>
        public override void ProcessInput(Byte[] bytes_in)
        {
            lock (this)
            {
                if (bytes_in != null && bytes_in.Length > 0)
                {
                    try
                    {
                        if (Connection.Controller.AwaitedResponses != null && Connection.Controller.AwaitedResponses.Length > 0 && bytes_in.Length > 0)
                        {
                            for (int _r = 0; _r < Connection.Controller.AwaitedResponses.Length; _r++)
                            {
                                if (Connection.Controller.AwaitedResponses[_r].ReturnEventTimeout != 0)
                                {
                                    // Timestamps are compared with DateTime ticks of 100 ns, so
                                    // multiplying by 10000 treats the timeout as milliseconds: a
                                    // timeout of 500 gives 5,000,000 ticks, half a second. A
                                    // timeout of 0 skips this check, so such an entry can match at
                                    // any age until cleanup gives it a default.
                                    if (Connection.Controller.AwaitedResponses[_r].ReturnEventTimestamp + Connection.Controller.AwaitedResponses[_r].ReturnEventTimeout * 10000 <= DateTime.Now.Ticks)
                                    {
                                        continue;
                                    }
                                }

                                string bInString = System.Text.Encoding.Default.GetString(bytes_in, 0, bytes_in.Length);
                                string compareString = System.Text.Encoding.Default.GetString(Connection.Controller.AwaitedResponses[_r].ValueToWaitFor, 0, Connection.Controller.AwaitedResponses[_r].ValueToWaitFor.Length);
                                string parsedString = compareString;

                                for (int _p = 0; _p < Connection.Controller.AwaitedResponses[_r].Parameter.Length; _p++)
                                {
                                    // Each placeholder becomes the marker "²" so the template can
                                    // be split into the literal pieces between values; for example
                                    // "T=Ret1;" with placeholder "Ret1" becomes "T=²;" and splits
                                    // into "T=" and ";".
                                    parsedString = parsedString.Replace((string)Connection.Controller.AwaitedResponses[_r].Parameter[_p].Placeholder,"²");
                                }
                                string[] strs = parsedString.Split("²".ToCharArray());
                                // Split yields at least one piece, so this starts out true and the
                                // loop below decides the match.
                                bool returnValue = strs.Length > 0 || parsedString.Equals("²");
                                int nextStart = 0;
                                for (int _s = 0; _s <strs.Length; _s++)
                                {
                                    // Each piece must occur at or after nextStart, and nextStart
                                    // grows by the piece length plus one rather than jumping to
                                    // where the piece was found. For input "T=42;": "T=" is found
                                    // at 0, nextStart becomes 3, ";" is found at 4, so the
                                    // template matches.
                                    if (bInString.IndexOf(strs[_s], nextStart) == -1)
                                    {
                                        returnValue = false;
                                        break;
                                    }
                                    else
                                    {
                                        nextStart += strs[_s].Length + 1;
                                    }
                                }

                                if (returnValue)
                                {
                                    byte[] returnByteArr = null;
                                    ParameterType retType=ParameterType.String;
                                    // A template that is only one placeholder takes the whole
                                    // input as its value, typed by the first parameter.
                                    if (parsedString.Equals("²"))
                                    {
                                        returnByteArr = bytes_in;
                                       retType=Connection.Controller.AwaitedResponses[_r].Parameter[0].ValueType;
                                    }
                                    else
                                    {
                                        int currentIndex = 0;
                                        string retString = "";
                                        for (int _s = 0; _s < strs.Length ;_s++ )
                                        {
                                            // Each literal piece is searched for from where the
                                            // previous value ended, beginning at index 0.
                                            currentIndex = bInString.IndexOf(strs[_s], currentIndex) + strs[_s].Length;
                                            if (_s < strs.Length - 1)
                                            {
                                                int len = 0;

                                                
                                                // Byte, Word and Long values have fixed widths of 1,
                                                // 2 and 4 characters; other types run up to the next
                                                // literal piece, or to the end of the input when the
                                                // next piece is empty.
                                                if (Connection.Controller.AwaitedResponses[_r].Parameter[_s].ValueType == ParameterType.Byte ||
                                                    Connection.Controller.AwaitedResponses[_r].Parameter[_s].ValueType == ParameterType.Long ||
                                                    Connection.Controller.AwaitedResponses[_r].Parameter[_s].ValueType == ParameterType.Word)
                                                {
                                                    switch (Connection.Controller.AwaitedResponses[_r].Parameter[_s].ValueType)
                                                    {
                                                        case ParameterType.Byte:
                                                            len = 1;
                                                            break;
                                                        case ParameterType.Word:
                                                            len = 2;
                                                            break;
                                                        case ParameterType.Long:
                                                            len = 4;
                                                            break;
                                                    }
                                                }
                                                else if (strs[_s + 1].Length > 0)
                                                {
                                                    // Continuing the example: currentIndex is 2 after
                                                    // "T=", ";" is found at 4, so len is 2 and the value
                                                    // is "42".
                                                    len = bInString.IndexOf(strs[_s + 1], currentIndex + 1)  - currentIndex;
                                                }
                                                else
                                                {
                                                    len = bInString.Length - currentIndex;
                                                }

                                                retString = bInString.Substring(currentIndex, len);
                                                currentIndex += retString.Length;
                                            }
                                            else
                                            {
                                                // After the last literal piece, the rest of the
                                                // input is taken as the value.
                                                retString = bInString.Substring(currentIndex, bInString.Length - currentIndex);
                                                currentIndex += retString.Length;
                                            }
                                            // ReturnEventRet picks which value to deliver,
                                            // counting from 0 for the value after the first piece,
                                            // and the loop stops once it is taken. If it is never
                                            // reached, nothing is delivered and the entry stays in
                                            // the list.
                                            if (_s == Connection.Controller.AwaitedResponses[_r].ReturnEventRet)
                                            {
                                                returnByteArr = System.Text.Encoding.Default.GetBytes(retString.ToCharArray(), 0, retString.Length);
                                                retType=Connection.Controller.AwaitedResponses[_r].Parameter[_s].ValueType;
                                                break;
                                            }
                                        }
                                        
                                    }

                                    // An entry is removed only when a value was extracted and
                                    // there is a sender to update; the index is stepped back so
                                    // the loop revisits this position after the array is replaced.
                                    if (returnByteArr != null && Connection.Controller.AwaitedResponses[_r].ReturnEventSender != null)
                                    {
                                        SCDesigner.App.ValueProcessor.UpdateObjectWithData(Connection.Controller.AwaitedResponses[_r].ReturnEventSender, returnByteArr, retType);
                                     
                                         Connection.Controller.AwaitedResponses = SCDesigner.remove(Connection.Controller.AwaitedResponses, Connection.Controller.AwaitedResponses[_r]);
                                        --_r;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // Runs inside the same lock; C# Monitor locks are re-entrant, so the nested
                    // lock in cleanup does not block.
                    CleanUpAwaitedResponsesList();
                }
            }
        }

        /// <summary>
        /// Removes awaited responses whose timeout has elapsed.
        /// </summary>
        public void CleanUpAwaitedResponsesList()
        {
            // Shares the lock with ProcessInput, so these two methods never edit AwaitedResponses
            // at the same time.
            lock (this)
            {
                if (Connection.Controller.AwaitedResponses != null)
                {
                    for (int _r = 0; _r < Connection.Controller.AwaitedResponses.Length; _r++)
                    {
                        if (Connection.Controller.AwaitedResponses[_r].ReturnEventTimeout == 0)
                        {
                            // An entry without a timeout gets 1000, one second, counted from its
                            // original timestamp, so an entry stored with 0 may be removed here at
                            // once if it is already older than a second.
                            Connection.Controller.AwaitedResponses[_r].ReturnEventTimeout = 1000;
                        }

                        if (Connection.Controller.AwaitedResponses[_r].ReturnEventTimestamp + Connection.Controller.AwaitedResponses[_r].ReturnEventTimeout * 10000 <= DateTime.Now.Ticks)
                        {
                            Connection.Controller.AwaitedResponses = SCDesigner.remove(Connection.Controller.AwaitedResponses, Connection.Controller.AwaitedResponses[_r]);
                            // Stepping back makes the loop examine again the position the removed
                            // entry held.
                            --_r;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Only clears the connected flag; no awaited responses are cleared here.
        /// </summary>
        public override void Shutdown()
        {
            Connection.Connected = false;
        }
    }
}
