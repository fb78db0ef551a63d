using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SCDesigner.App.TCForms
{
    /// <summary>
    /// Inserts a parameter into the send template of a user driver command: one of the free
    /// parameter names with its data type; CreatedText is the placeholder, e.g. "#Byte(Par1)".
    /// </summary>
    public class DriverCommandParameter : BaseWindow
    {
        /// <summary>Data types the serial driver converts parameters with.</summary>
        internal static readonly string[] Types = { "Data", "Decimal", "Byte", "Word", "Long" };

        private ComboBox comboName;
        private ComboBox comboType;

        public DriverCommandParameter(List<string> possibleParameters)
            : this(possibleParameters, "Parameter")
        {
        }

        internal DriverCommandParameter(List<string> possibleParameters, string title)
        {
            comboName = new ComboBox();
            comboName.DropDownStyle = ComboBoxStyle.DropDownList;
            comboName.Location = new Point(80, 12);
            comboName.Width = 120;
            foreach (string p in possibleParameters)
                comboName.Items.Add(p);
            if (comboName.Items.Count > 0)
                comboName.SelectedIndex = 0;
            comboType = new ComboBox();
            comboType.DropDownStyle = ComboBoxStyle.DropDownList;
            comboType.Location = new Point(80, 40);
            comboType.Width = 120;
            comboType.Items.AddRange(Types);
            comboType.SelectedIndex = 0;
            Button btnOK = SimpleDialogLayout.Button("OK", 40, 74, DialogResult.OK);
            btnOK.Enabled = comboName.Items.Count > 0;
            Button btnCancel = SimpleDialogLayout.Button("Cancel", 136, 74, DialogResult.Cancel);
            SimpleDialogLayout.Finish(this, title, new Size(238, 111), btnOK, btnCancel,
                SimpleDialogLayout.Label("Name", 12, 15), comboName, SimpleDialogLayout.Label("Type", 12, 43), comboType, btnOK, btnCancel);
        }

        /// <summary>The placeholder for the template, e.g. "#Byte(Par1)".</summary>
        public string CreatedText
        {
            get { return "#" + comboType.SelectedItem + "(" + comboName.SelectedItem + ")"; }
        }
    }

    /// <summary>
    /// Inserts a reply value into the receive template of a user driver command, e.g. "#Word(Ret1)".
    /// </summary>
    public class DriverRetParameters : DriverCommandParameter
    {
        public DriverRetParameters(List<string> possibleParameters)
            : base(possibleParameters, "Reply value")
        {
        }
    }
}
