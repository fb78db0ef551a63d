/*
 * Two plain enums, room categories and control icons, whose members number from zero in the order
 * shown.
 */
using System.Windows.Forms;

namespace scdesigner.IPhone {
  public enum RoomCategory {
    Bathroom,
    Doublebed,
    Bedroom,
    Dinner,
    Entertainment,
    Heating,
    Kidsroom,
    Kitchen,
    Light,
    Livingroom,
    Notebook,
    Projection,
    Sound,
    Remote
  }

  public enum ControlIcon {
    Light,
    Arrow,
    Sign,
    Volume
  }
}
