/*
 * Turns command parameters into bytes and splices them into a byte template, and decodes received
 * bytes back onto system variables or designer controls. ProcessValue walks the parameters in
 * order and resolves each one to a literal, to the caller's object value or to a system variable's
 * integer. It encodes the result by ParameterType and writes it into the template, either by
 * replacing placeholder text or at a byte offset. Parameters whose value names a value control are
 * passed back for the caller to handle. UpdateObjectWithData does the reverse through
 * ConvertValueToInt and ConvertValueToString. CheckUrl validates a URL with a live HTTP request,
 * and CreateShiftedCommandList moves selected commands one step up or down.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SharedLibrary.Code;
using SCDesigner.App.SCControls;
using SharedLibrary.Code.Properties;
using SharedLibrary.Controls;
using System.Windows.Forms;
using System.Net;

namespace SCDesigner.App.TCForms.New {
    public static class ValueProcessor {
        public static bool CheckUrl(String url) {
            try {
                if (url.StartsWith("www")) {
                    url = "http://" + url;
                }
                // The && short-circuits, so a malformed string never triggers a network request.
                if (Uri.IsWellFormedUriString(url, UriKind.RelativeOrAbsolute) && IsUrlAvailable(url)) {
                    Uri u = new Uri(url);
                    return u.IsWellFormedOriginalString();
                }
            } catch (Exception) {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the response status is exactly 200 OK. HttpWebRequest throws
        /// WebException for error statuses and connection failures; the empty catch turns those
        /// into false.
        /// </summary>
        private static bool IsUrlAvailable(string url)
        {
            try {
                HttpWebRequest objRequest = (HttpWebRequest)HttpWebRequest.Create(url);

                using (HttpWebResponse objResponse = (HttpWebResponse)objRequest.GetResponse()) {
                    if (objResponse.StatusCode == HttpStatusCode.OK) {
                        return true;
                    }
                }
            } catch (Exception) {
            }

            return false;
        }

        /// <summary>
        /// The template val is changed in place, and its final contents are returned as a new
        /// array. ObjectValue is what "%Value%" and "[Value]" parameters resolve to. A null
        /// Parameters list returns the template unchanged and leaves RemainingParameters empty.
        /// </summary>
        public static byte[] ProcessValue(List<byte> val, List<IxvaraCommandParameter> Parameters, int ObjectValue, out List<IxvaraCommandParameter> RemainingParameters) {
            RemainingParameters = new List<IxvaraCommandParameter>();

            byte[] ret_val = null;
            int intObj = 0;
            Object oldVal = null;
            if (Parameters == null) return val.ToArray();
            for (int i = 0; i < Parameters.Count; i++) {
                // The BYTE, WORD and DWORD branches overwrite Parameters[i].Value with the
                // resolved integer. The original is kept here and restored at the end of the
                // iteration, so the caller's parameter still holds text such as "%Temp%".
                oldVal = Parameters[i].Value;

                //IF it is a "ValueControl" use the ValueControl value instead of the systemvariable val
                List<ImageComboItem> list = Program.CurrentProject.GetAllIPhoneValueControlComboItems();

                bool is_valuecontrol = false;
                // A match is an exact, case-sensitive comparison of a combo item's Text with the
                // value's string form.
                foreach (ImageComboItem item in list) {
                    if (item.Text.Equals(oldVal.ToString())) {
                        is_valuecontrol = true;
                        break;
                    }
                }
                Parameters[i].Placeholder.ToString();

                // Value-control parameters are not encoded or written into the template; they are
                // returned untouched for the caller to resolve.
                if (is_valuecontrol) {
                    RemainingParameters.Add(Parameters[i]);
                } else {
                    if (Parameters[i].ValueType == ParameterType.TEXT) {

                        // A parameter is dynamic when its label is "[Value]" or its value is
                        // wrapped in % signs. "%Value%" (as value) or "[Value]" or "%Value%" (as
                        // label) take ObjectValue. Any other %name% is looked up with the % signs
                        // included and its Int is used. For TEXT the integer is written as decimal
                        // text: ObjectValue 42 becomes the two bytes of "42".
                        if (Parameters[i].Label.Equals("[Value]") || (Parameters[i].Value.ToString().StartsWith("%") && Parameters[i].Value.ToString().EndsWith("%"))) {
                            if (Parameters[i].Value.ToString().Equals("%Value%") || Parameters[i].Label.Equals("[Value]") || Parameters[i].Label.Equals("%Value%")) {
                                intObj = ObjectValue;
                            } else {
                                intObj = Program.CurrentProject.Properties.FindSystemVariable(Parameters[i].Value.ToString()).Int;
                            }
                            ret_val = Encoding.Default.GetBytes(intObj.ToString());
                        } else {
                            ret_val = Encoding.Default.GetBytes(Parameters[i].Value.ToString());
                        }
                    }

                    else if (Parameters[i].ValueType == ParameterType.INT) {

                        // INT is encoded exactly like TEXT, as decimal digits in the default
                        // encoding, not as a binary integer.
                        if (Parameters[i].Label.Equals("[Value]") || (Parameters[i].Value.ToString().StartsWith("%") && Parameters[i].Value.ToString().EndsWith("%"))) {
                            if (Parameters[i].Value.ToString().Equals("%Value%") || Parameters[i].Label.Equals("[Value]") || Parameters[i].Label.Equals("%Value%")) {
                                intObj = ObjectValue;
                            } else {
                                intObj = Program.CurrentProject.Properties.FindSystemVariable(Parameters[i].Value.ToString()).Int;
                            }

                            ret_val = Encoding.Default.GetBytes(intObj.ToString());
                        } else {
                            ret_val = Encoding.Default.GetBytes(Parameters[i].Value.ToString());
                        }
                    }

                    else if (Parameters[i].ValueType == ParameterType.BYTE) {
                        ret_val = new byte[1];
                        // The resolved integer is stored into Value so the single parse below
                        // serves both dynamic and literal parameters. Convert.ToByte throws
                        // OverflowException outside 0..255, for example 300. int.Parse throws
                        // FormatException for non-numeric text. Neither is caught here.
                        if (Parameters[i].Label.Equals("[Value]") || (Parameters[i].Value.ToString().StartsWith("%") && Parameters[i].Value.ToString().EndsWith("%"))) {
                            if (Parameters[i].Value.ToString().Equals("%Value%") || Parameters[i].Label.Equals("[Value]") || Parameters[i].Label.Equals("%Value%")) {
                                intObj = ObjectValue;
                            } else {
                                intObj = Program.CurrentProject.Properties.FindSystemVariable(Parameters[i].Value.ToString()).Int;
                            }
                            Parameters[i].Value = intObj;
                        }
                        ret_val = new byte[] { Convert.ToByte(int.Parse(Parameters[i].Value.ToString())) };
                    }
                    //WORD
                    else if (Parameters[i].ValueType == ParameterType.WORD) {
                        ret_val = new byte[2];
                        if (Parameters[i].Label.Equals("[Value]") || (Parameters[i].Value.ToString().StartsWith("%") && Parameters[i].Value.ToString().EndsWith("%"))) {
                            if (Parameters[i].Value.ToString().Equals("%Value%") || Parameters[i].Label.Equals("[Value]") || Parameters[i].Label.Equals("%Value%")) {
                                intObj = ObjectValue;
                            } else {
                                intObj = Program.CurrentProject.Properties.FindSystemVariable(Parameters[i].Value.ToString()).Int;
                            }
                            Parameters[i].Value = intObj;
                        }
                        // Convert.ToInt16 accepts -32768..32767. BitConverter writes in the
                        // machine's byte order, so on a little-endian host 258 becomes 0x02, 0x01.
                        ret_val = BitConverter.GetBytes(Convert.ToInt16(int.Parse(Parameters[i].Value.ToString())));
                    }
                    //DWORD
                    else if (Parameters[i].ValueType == ParameterType.DWORD) {
                        ret_val = new byte[4];
                        if (Parameters[i].Label.Equals("[Value]") || (Parameters[i].Value.ToString().StartsWith("%") && Parameters[i].Value.ToString().EndsWith("%"))) {
                            if (Parameters[i].Value.ToString().Equals("%Value%") || Parameters[i].Label.Equals("[Value]") || Parameters[i].Label.Equals("%Value%")) {
                                intObj = ObjectValue;
                            } else {
                                intObj = Program.CurrentProject.Properties.FindSystemVariable(Parameters[i].Value.ToString()).Int;
                            }
                            Parameters[i].Value = intObj;
                        }
                        // Four bytes in machine order; on a little-endian host 1 becomes 01 00 00
                        // 00.
                        ret_val = BitConverter.GetBytes(Convert.ToInt32(int.Parse(Parameters[i].Value.ToString())));
                    }
                    else {
                        MessageBox.Show("Unknown Parameter Type found in Value Processor - Please contact Fabrikam");
                    }

                    if (ret_val != null) {
                        // With a string placeholder, the whole template is decoded, every
                        // occurrence is replaced, and the result is re-encoded. For example "SET
                        // {v}" with "{v}" and "42" becomes "SET 42". Because the length can
                        // change, later Int32 offsets refer to the new layout.
                        if (Parameters[i].Placeholder.GetType() == typeof(String)) {
                            String tmp = Encoding.Default.GetString(val.ToArray(), 0, val.Count);
                            tmp = tmp.Replace(((String)Parameters[i].Placeholder), Encoding.Default.GetString(ret_val, 0, ret_val.Length));
                            val.Clear();
                            val.AddRange(Encoding.Default.GetBytes(tmp));
                        } else if (Parameters[i].Placeholder.GetType() == typeof(Int32)) {
                            // With an Int32 placeholder, bytes are overwritten starting at that
                            // offset. Offset plus length must stay inside val, or an
                            // ArgumentOutOfRangeException is thrown. Placeholders of any other
                            // type write nothing.
                            for (int j = 0; j < ret_val.Length; j++) {
                                val[((Int32)Parameters[i].Placeholder) + j] = ret_val[j];
                            }
                        }
                    }
                }
                Parameters[i].Value = oldVal;
            }

            return val.ToArray();
        }

        /// <summary>
        /// The type test is exact, so only a SystemVariable itself, not a subclass, takes the first
        /// branch. Anything else is cast to SCObject, which throws InvalidCastException for other
        /// types. A SystemVariable first gets an integer; if that conversion throws, it gets the
        /// string form instead, so TEXT "abc" is stored as "abc". Labels get text. Sliders get an
        /// integer, or 0 on failure. Other object types are left unchanged.
        /// </summary>
        public static void UpdateObjectWithData(object obj, byte[] parsed_value, ParameterType value_type) {
            if (obj == null) return;
            if (parsed_value == null) return;


            if (obj.GetType() == typeof(SystemVariable)) {

                try {
                    ((SystemVariable)obj).Value = ConvertValueToInt(parsed_value, value_type);
                } catch (Exception) {
                    ((SystemVariable)obj).Value = ConvertValueToString(parsed_value, value_type);
                }
            } else {
                switch (((SCObject)obj).ObjectType) {
                    case ObjectType.Label:
                        ((SCObject)obj).Text = ConvertValueToString(parsed_value, value_type);
                        break;
                    case ObjectType.ImageSlider:
                    case ObjectType.Slider:
                        try {
                            ((SCObject)obj).Value = ConvertValueToInt(parsed_value, value_type);
                        } catch (Exception) {
                            ((SCObject)obj).Value = 0;
                        }
                        break;

                }
            }
        }

        /// <summary>
        /// BYTE reads the first byte as unsigned (0..255). INT and TEXT parse the decoded text, so
        /// "123" gives 123. DWORD and WORD read the first 4 or 2 bytes in machine order. Arrays
        /// that are too short or text that won't parse throw, and callers rely on that to choose a
        /// fallback. Unlisted types give 0.
        /// </summary>
        private static int ConvertValueToInt(byte[] parsed_value, ParameterType value_type) {
            int ret = 0;
            switch (value_type) {
                case ParameterType.BYTE:
                    ret = parsed_value[0];
                    break;
                case ParameterType.INT:
                case ParameterType.TEXT:
                    ret = int.Parse(Encoding.Default.GetString(parsed_value, 0, parsed_value.Length));
                    break;
                case ParameterType.DWORD:
                    ret = BitConverter.ToInt32(parsed_value, 0);
                    break;
                case ParameterType.WORD:
                    ret = BitConverter.ToInt16(parsed_value, 0);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Mirrors ConvertValueToInt but returns text. Any conversion error, and any unlisted type,
        /// yields an empty string.
        /// </summary>
        private static String ConvertValueToString(byte[] parsed_value, ParameterType value_type) {
            String ret;
            try {
                ret = "";
                switch (value_type) {
                    case ParameterType.BYTE:
                        ret = "" + parsed_value[0];
                        break;
                    case ParameterType.INT:
                    case ParameterType.TEXT:
                        ret = Encoding.Default.GetString(parsed_value, 0, parsed_value.Length);
                        break;
                    case ParameterType.DWORD:
                        ret = BitConverter.ToInt32(parsed_value, 0).ToString();
                        break;
                    case ParameterType.WORD:
                        ret = BitConverter.ToInt16(parsed_value, 0).ToString();
                        break;
                }
            } catch (Exception) {
                ret = "";
            }
            return ret;
        }



        /// <summary>
        /// Swaps entries in place and returns the same list. Indices are taken to be in ascending
        /// order. Moving up walks them forward and skips index 0. Moving down walks them backward
        /// and skips the last index, so adjacent selections move as a block: {2,3} moved down in
        /// five items swaps 3 with 4 first, then 2 with 3, leaving the selection at 3 and 4.
        /// </summary>
        public static List<IxvaraCommand> CreateShiftedCommandList(List<IxvaraCommand> oldList, bool moveUp, int[] items_to_shift) {
            if (oldList == null) return null;
            IxvaraCommand tmp;
            if (moveUp) {
                for (int i = 0; i < items_to_shift.Length; i++) {
                    if (items_to_shift[i] != 0) {
                        tmp = oldList[items_to_shift[i]];
                        oldList[items_to_shift[i]] = oldList[(items_to_shift[i]) - 1];
                        oldList[(items_to_shift[i]) - 1] = tmp;
                    }
                }
            } else {
                for (int i = items_to_shift.Length - 1; i >= 0; i--) {
                    if (items_to_shift[i] != oldList.Count - 1) {
                        tmp = oldList[items_to_shift[i]];
                        oldList[items_to_shift[i]] = oldList[(items_to_shift[i]) + 1];
                        oldList[(items_to_shift[i]) + 1] = tmp;
                    }
                }
            }

            return oldList;
        }
    }
}
