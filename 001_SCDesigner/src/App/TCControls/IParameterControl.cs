using System.Collections.Generic;
using SharedLibrary.Devices;

namespace SCDesigner.App.TCControls
{
    /// <summary>
    /// Settings control of one device kind in the device wizard: edits the device in Properties
    /// and names the required fields that are still empty.
    /// </summary>
    public interface IParameterControl
    {
        /// <summary>The device with the values entered.</summary>
        IxvaraDevice Properties { get; }

        /// <summary>Names of the required fields left empty; an empty list when all are filled.</summary>
        List<string> GetEmptyControlNames();
    }
}
