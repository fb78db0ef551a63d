using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace scdesigner.IPhone
{
    /// <summary>
    /// Writes the floor/room/control tree of a project as the XML file an iPhone or iPod panel
    /// loads: one element per floor, room and control, each event with its connection and bytes.
    /// </summary>
    public class IPhone
    {
        public static void ProjectToIPhoneXml(List<Floor> floorStructure, string filename)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));
            XmlElement root = doc.CreateElement("IPhone");
            doc.AppendChild(root);

            foreach (Floor floor in floorStructure)
            {
                XmlElement floorNode = AddElement(root, "Floor", floor.Name);
                foreach (Room room in floor.Rooms)
                {
                    XmlElement roomNode = AddElement(floorNode, "Room", room.Name);
                    // Written as the enum's number, so renumbering RoomCategory changes existing
                    // output.
                    roomNode.SetAttribute("Category", ((int)room.Category).ToString());
                    foreach (iLabel control in room.Switches)
                    {
                        // The tag is the runtime class name, such as iSlider, so renaming a
                        // control class changes the XML the panel reads.
                        XmlElement controlNode = AddElement(roomNode, control.GetType().Name, control.Name);
                        AddControlDetails(controlNode, control);
                    }
                }
            }
            // Save overwrites an existing file of that name.
            doc.Save(filename);
        }

        private static XmlElement AddElement(XmlElement parent, string tag, string name)
        {
            XmlElement node = parent.OwnerDocument.CreateElement(tag);
            // A null name still yields the attribute, with an empty value.
            node.SetAttribute("Name", name == null ? "" : name);
            parent.AppendChild(node);
            return node;
        }

        private static void AddControlDetails(XmlElement node, iLabel control)
        {
            // The checks are not exclusive: an iSlider is also an iSwitch and an iButton, so it
            // gets its range, its OnOffEvent and every Event element.
            if (control is iSlider)
            {
                node.SetAttribute("MinValue", ((iSlider)control).MinValue.ToString());
                node.SetAttribute("MaxValue", ((iSlider)control).MaxValue.ToString());
            }
            if (control is iCustomSlider)
            {
                iCustomSlider slider = (iCustomSlider)control;
                node.SetAttribute("MinValue", slider.MinValue.ToString());
                node.SetAttribute("MaxValue", slider.MaxValue.ToString());
                node.SetAttribute("StepCount", slider.StepCount.ToString());
            }
            if (control is iCustomSwitch)
            {
                node.SetAttribute("OnValue", ((iCustomSwitch)control).OnValue);
                node.SetAttribute("OffValue", ((iCustomSwitch)control).OffValue);
            }
            if (control is iCustomSelect)
            {
                // Dictionary enumeration order is not defined, so Value elements may come out in
                // any order.
                foreach (KeyValuePair<int, string> entry in ((iCustomSelect)control).Values)
                {
                    XmlElement value = AddElement(node, "Value", entry.Value);
                    value.SetAttribute("Value", entry.Key.ToString());
                }
            }
            // A null OnOffEvent writes no element at all.
            if (control is iSwitch && ((iSwitch)control).OnOffEvent != null)
                AddEvent(node, "OnOffEvent", ((iSwitch)control).OnOffEvent);
            if (control is iButton)
            {
                foreach (SCEvent evt in ((iButton)control).Events)
                    AddEvent(node, "Event", evt);
            }
        }

        private static void AddEvent(XmlElement parent, string tag, SCEvent evt)
        {
            XmlElement node = AddElement(parent, tag, evt.Name);
            node.SetAttribute("Connection", evt.ConnectionIndex.ToString());
            node.SetAttribute("Trigger", evt.Trigger.ToString());
            StringBuilder bytes = new StringBuilder();
            if (evt.Value != null)
            {
                // Each byte becomes two uppercase hex digits, e.g. {0x01, 0xAB} gives "01AB"; a
                // null Value leaves the text empty.
                foreach (byte b in evt.Value) bytes.Append(b.ToString("X2"));
            }
            node.InnerText = bytes.ToString();
        }
    }
}
