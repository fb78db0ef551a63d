using System.Windows.Forms;
using SCDesigner.Helper;

namespace SCDesigner.IPhone
{
    #region General Types

    /// <summary>
    /// Members take implicit values from 0 in declaration order, so inserting or reordering shifts
    /// the numbers of every later member.
    /// </summary>
    public enum ControlIcon
    {
        Light,
        Arrow,
        Sign,
        Volume
    }

    /// <summary>
    /// The values run 0 to 2 in this order. Append new kinds at the end so existing numbers keep
    /// their meaning.
    /// </summary>
    public enum EventType
    {
        NormalEvents,
        OnOffEvents,
        FloatEvents
    }

    /// <summary>
    /// The trailing comments give a second name for each category. Values run from 0 to 38 in
    /// order, so add new categories only at the end.
    /// </summary>
    public enum RoomCategory
    {
        Bathroom,
        Bedroom,		// schlafzimmer
        Dinner,			// esszimmer
        Display,		// plasma
        Doublebed,		// doppelbett
        Entertainment,	// video
        Heating,		// heizung
        Kidsroom,		// kinderzimmer
        Kitchen,		// kueche
        Light,			// lampe
        Livingroom,		// wohnzimmer
        Notebook,		// laptop
        Projection,		// beamer
        Remote,			// fernseher
        Sound,			// stereo
        Alarm,			// alarm
        Camera,			// camera
        Caution,		// caution
        CompactDisc,	// cd
        Door,			// tuer
        Dooropen,		// oeffnung
        Garage,			// garage
        Flower,			// pflanzen
        Flowerpot,		// blumentopf
        Hifi,			// anlage
        iPod,			// ipod
        Jalousie,		// rollos
        Laundry,		// waschen
        Locker,			// schrank
        Pool,			// pool
        Powersocket,	// steckdose
        Projector,		// projektor
        Sauna,			// sauna
        Sunbed,			// strand
        Staircase,		// treppe
        Toiletpaper,	// toilette
        Umbrella,		// sonnenschirm
        Umbrellabasket,	// schirmständer
        Wardrobe		// kleiderschrank
    }

    #endregion
}
