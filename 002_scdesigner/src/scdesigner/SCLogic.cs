/*
 * Defines four logic events (arithmetic, comparison, substring and zero padding) as static SCEvent
 * descriptors, and performs their work at run time. The constructor calls UpdateNode, which
 * rebuilds the instance's EventCollection from those descriptors and sets the allowed object and
 * trigger types on them. The combo-item helpers build the operator choices for a combo box. The
 * internal Perform methods take string inputs, compute a result and write it into an
 * SCSystemVariable's Value; the comparison instead runs a set of events when it holds. Because the
 * descriptors are static, every SCLogic instance and every UpdateNode call works on the same four
 * objects.
 */
using System;
using SharedLibrary.Controls;
using System.Windows.Forms;
using System.Drawing;

namespace scdesigner {
	public class SCLogic {
		/// <summary>
		/// These are static, so the whole program has one object per event; each instance's
		/// EventCollection refers to these same objects, and any change made to them is visible
		/// everywhere.
		/// </summary>
		public static SCEvent MathematicalOperation = new SCEvent("PerformMathematicalOperation", "", new byte[]{0x00, 0x00}, 0, new SCParameter[]{new SCParameter(1, "Operator", (int)0, ParameterType.Byte, 0, 250),new SCParameter(1, "Input 1", "", ParameterType.Byte, -255, -255),new SCParameter(1, "Input 2", "", ParameterType.Byte, -255, -255),new SCParameter(1, "Output", "", ParameterType.Byte, -255, -255)}, EventType.Send);		
		public static SCEvent IfClause = new SCEvent("IfClause", "", new byte[]{0x01, 0x00}, 0, new SCParameter[]{new SCParameter(1, "Operator", (int)0, ParameterType.Byte, 0, 250),new SCParameter(1, "Input 1", "", ParameterType.Byte, -255, -255),new SCParameter(1, "Input 2", "", ParameterType.Byte, -255, -255)}, EventType.Send);		
		public static SCEvent Substring = new SCEvent("Substring", "", new byte[]{0x02, 0x00}, 0, new SCParameter[]{new SCParameter(1, "Input", "", ParameterType.Byte, -255, -255),new SCParameter(1, "Position", (int)0, ParameterType.Byte, 0, 255), new SCParameter(1, "Length", (int)1, ParameterType.Byte, 1, 255),new SCParameter(1, "Output", "", ParameterType.Byte, -255, -255)}, EventType.Send);		
		public static SCEvent AddLeadingZero = new SCEvent("AddLeadingZero", "", new byte[]{0x03, 0x00}, 0, new SCParameter[]{new SCParameter(1, "Input", "", ParameterType.Byte, -255, -255), new SCParameter(1, "Length", (int)1, ParameterType.Byte, 1, 255),new SCParameter(1, "Output", "", ParameterType.Byte, -255, -255)}, EventType.Send);		
		
		/// <summary>
		/// Starts empty and is filled by UpdateNode, which the constructor calls before the
		/// instance can be used.
		/// </summary>
		public SCEvent[] EventCollection = new SCEvent[0];

		public SCLogic() {
			UpdateNode();
		}
		
		public void UpdateNode() {
			// Starting from an empty array means each call rebuilds the list instead of appending
			// a second copy of each event.
			EventCollection = new SCEvent[0];
			EventCollection = SCDesigner.add(EventCollection, AddLeadingZero);
			EventCollection = SCDesigner.add(EventCollection, IfClause);
			EventCollection = SCDesigner.add(EventCollection, MathematicalOperation);
			EventCollection = SCDesigner.add(EventCollection, Substring);
			
			// These assignments write to the static descriptors, so an UpdateNode call on any
			// instance resets the lists for all instances; all four events get the same nine
			// object types and the same nine triggers.
			AddLeadingZero.AllowedObjectTypes = new ObjectType[]{
				ObjectType.Button,
				ObjectType.Image,
				ObjectType.Label,
				ObjectType.Textfield,
				ObjectType.SystemVariable,
				ObjectType.FaderHorizontal,
				ObjectType.FaderVertical,
				ObjectType.Statusbar,
				ObjectType.Indicator
			};

			MathematicalOperation.AllowedObjectTypes = new ObjectType[]{
				ObjectType.Button,
				ObjectType.Image,
				ObjectType.Label,
				ObjectType.Textfield,
				ObjectType.SystemVariable,
				ObjectType.FaderHorizontal,
				ObjectType.FaderVertical,
				ObjectType.Statusbar,
				ObjectType.Indicator
			};

			IfClause.AllowedObjectTypes = new ObjectType[]{
				ObjectType.Button,
				ObjectType.Image,
				ObjectType.Label,
				ObjectType.Textfield,
				ObjectType.SystemVariable,
				ObjectType.FaderHorizontal,
				ObjectType.FaderVertical,
				ObjectType.Statusbar,
				ObjectType.Indicator
			};

			Substring.AllowedObjectTypes = new ObjectType[]{
				ObjectType.Button,
				ObjectType.Image,
				ObjectType.Label,
				ObjectType.Textfield,
				ObjectType.SystemVariable,
				ObjectType.FaderHorizontal,
				ObjectType.FaderVertical,
				ObjectType.Statusbar,
				ObjectType.Indicator
			};
			
			AddLeadingZero.AllowedTriggerTypes = new EventTrigger[]{
				EventTrigger.OnButtonDown ,
				EventTrigger.OnButtonUp ,
				EventTrigger.OnClick ,
				EventTrigger.OnDoubleClick ,
				EventTrigger.OnExit ,
				EventTrigger.OnHoldDown ,
				EventTrigger.OnLoad ,
				EventTrigger.OnTimer ,
				EventTrigger.OnChange
			};

			MathematicalOperation.AllowedTriggerTypes = new EventTrigger[]{
				EventTrigger.OnButtonDown ,
				EventTrigger.OnButtonUp ,
				EventTrigger.OnClick ,
				EventTrigger.OnDoubleClick ,
				EventTrigger.OnExit ,
				EventTrigger.OnHoldDown ,
				EventTrigger.OnLoad ,
				EventTrigger.OnTimer ,
				EventTrigger.OnChange
			};

			IfClause.AllowedTriggerTypes = new EventTrigger[]{
				EventTrigger.OnButtonDown ,
				EventTrigger.OnButtonUp,
				EventTrigger.OnClick,
				EventTrigger.OnDoubleClick,
				EventTrigger.OnExit,
				EventTrigger.OnHoldDown,
				EventTrigger.OnLoad,
				EventTrigger.OnTimer,
				EventTrigger.OnChange
			};

			Substring.AllowedTriggerTypes = new EventTrigger[]{
				EventTrigger.OnButtonDown ,
				EventTrigger.OnButtonUp ,
				EventTrigger.OnClick ,
				EventTrigger.OnDoubleClick ,
				EventTrigger.OnExit ,
				EventTrigger.OnHoldDown ,
				EventTrigger.OnLoad ,
				EventTrigger.OnTimer ,
				EventTrigger.OnChange
			};
		}
		
		/// <summary>
		/// Builds the operator items in display order, creating new items on every call.
		/// </summary>
		public static ImageComboItem[] getAllMathematicalOperationComboItems() {
			ImageComboItem[] items = new ImageComboItem[0];
			items = SCDesigner.add(items, new ImageComboItem("Add",-1));
			items = SCDesigner.add(items, new ImageComboItem("Subtract",-1));
			items = SCDesigner.add(items, new ImageComboItem("Multiply",-1));
			items = SCDesigner.add(items, new ImageComboItem("Divide",-1));
			return items;
		}
		
		public static ImageComboItem[] getAllIfOperationComboItems() {
			ImageComboItem[] items = new ImageComboItem[0];
			items = SCDesigner.add(items, new ImageComboItem("==", -1));
			items = SCDesigner.add(items, new ImageComboItem("!=",-1));
			items = SCDesigner.add(items, new ImageComboItem(">=",-1));
			items = SCDesigner.add(items, new ImageComboItem(">",-1));
			items = SCDesigner.add(items, new ImageComboItem("<=",-1));
			items = SCDesigner.add(items, new ImageComboItem("<",-1));
			return items;
		}

		/// <summary>
		/// Both inputs go through double.Parse, so a non-numeric or null input throws and nothing
		/// here catches it; the current culture decides the decimal separator. The result is
		/// rounded to two places, so "7" divided by "3" gives 2.33. An operation number that
		/// matches none of the four cases leaves output untouched. Dividing by "0" does not throw,
		/// because double division yields infinity or NaN.
		/// </summary>
		internal static void PerformMathematicalOPeration(int operation, string input1, string input2, SCSystemVariable output) {
			switch ((MathematicalOperationType)operation) {
				case MathematicalOperationType.Add:
					output.Value = Math.Round(double.Parse(input1) + double.Parse(input2), 2);
					break;
				case MathematicalOperationType.Subtract:
					output.Value = Math.Round(double.Parse(input1) - double.Parse(input2), 2);
					break;
				case MathematicalOperationType.Multiply:
					output.Value = Math.Round(double.Parse(input1) * double.Parse(input2), 2);
					break;
				case MathematicalOperationType.Divide:
					output.Value = Math.Round(double.Parse(input1) / double.Parse(input2), 2);
					break;
			}
		}

		/// <summary>
		/// Compares the inputs as numbers first, so "1.0" and "1" count as equal. If anything in
		/// the try throws, including a parse failure, the catch retries only Equal and NotEqual as
		/// an exact, case-sensitive string match: "abc" == "abc" runs the events, while "abc" &gt;
		/// "abd" does nothing. The try also wraps ExecuteEvents, so an exception raised while the
		/// events run ends up in the same fallback.
		/// </summary>
		internal static void PerformIfClause(int operation, string input1, string input2, SCEvent[] events) {
			try {
				IfClauseType type = (IfClauseType)operation;
				switch (type) {
					case IfClauseType.Equal:
						if (double.Parse(input1) == double.Parse(input2)) {
							ExecuteEvents(events);
						}
						break;
					case IfClauseType.NotEqual:
						if (double.Parse(input1) != double.Parse(input2)) {
							ExecuteEvents(events);
						}
						break;
					case IfClauseType.Greater:
						if (double.Parse(input1) > double.Parse(input2)) {
							ExecuteEvents(events);
						}
						break;
					case IfClauseType.GreaterAnd:
						if (double.Parse(input1) >= double.Parse(input2)) {
							ExecuteEvents(events);
						}
						break;
					case IfClauseType.Less:
						if (double.Parse(input1) < double.Parse(input2)) {
							ExecuteEvents(events);
						}
						break;
					case IfClauseType.LessAnd:
						if (double.Parse(input1) <= double.Parse(input2)) {
							ExecuteEvents(events);
						}
						break;
				}
			} catch (Exception)	{
				switch ((IfClauseType)operation) {
					case IfClauseType.Equal:
						if (input1.Equals(input2)) {
							ExecuteEvents(events);
						}
						break;
					case IfClauseType.NotEqual:
						if (!input1.Equals(input2)) {
							ExecuteEvents(events);
						}
						break;
				}
			}
		}

		/// <summary>
		/// Runs the given events through a new SCEventExecutor with OnIfClauseTrue as the only
		/// trigger, and disposes the executor in finally so it is released even if Start throws.
		/// </summary>
		private static void ExecuteEvents(SCEvent[] events) {
			SCEventExecutor executor = new SCEventExecutor(events, new EventTrigger[]{EventTrigger.OnIfClauseTrue});
			try {
				executor.Start(false);				
			} finally {
				if (executor != null) {
					((IDisposable)(executor)).Dispose();
				}
			}
		}

		/// <summary>
		/// string.Substring throws ArgumentOutOfRangeException when position plus length runs past
		/// the end; "abcdef" with position 2 and length 3 yields "cde".
		/// </summary>
		internal static void PerformSubstring(string p, int position, int length, SCSystemVariable outputParameter) {
			outputParameter.Value = p.Substring(position, length);
		}

		/// <summary>
		/// Prepends "0" until the target length is reached, so "7" with length 3 becomes "007";
		/// input already at or over the length, such as "1234", passes through unchanged.
		/// </summary>
		internal static void PerformAddLeadingZero(string input, int length, SCSystemVariable output) {
			string result = input;
			while (result.Length < length) {
				result = "0" + result;
			}
			output.Value = result;
		}
	}
}
