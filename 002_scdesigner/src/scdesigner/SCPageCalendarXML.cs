/*
 * Holds calendar appointments and series as plain object arrays.
 */
using System;
using System.Windows.Forms;

namespace scdesigner
{
    public class SCPageCalendarXML
    {
        public Object[] Appointments;
        public Object[] Appointments_Series;

        public SCPageCalendarXML()
        {
        }
    }
}
