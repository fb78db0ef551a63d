/*
 * A device protocol that keeps a sorted array of offline appointment records and answers queries
 * on it. Initialize starts a below-normal background thread and reports start-up failures through
 * Connection. GetCurrentAppointment filters the array under a lock and picks one match by offset.
 * Byte input and output pass through untouched. Shutdown marks the connection closed and aborts
 * both worker threads.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Threading;

namespace scdesigner
{
    public class SCDeviceProtocolOutlookCalendar : SCDeviceProtocol
    {
        public int RefreshInterval = 1;
        private Thread WaitForOutlookSlotThread;
        private Thread DownloadAppointmentsThread;
        SCOfflineOutlookAppointment[] SortedOutlookAppointments = new SCOfflineOutlookAppointment[0];
        public string Profile;
        public string Password;
        public string Folder;
        private bool running = false;

        public override void Initialize()
        {
            try
            {
                WaitForOutlookSlotThread = new Thread(new ThreadStart(WaitForOutlookSlot));
                WaitForOutlookSlotThread.Priority = ThreadPriority.BelowNormal;
                WaitForOutlookSlotThread.Start();
            }
            catch (ThreadAbortException ex)
            {
            
            }
            catch (Exception ex)
            {
                // Start-up failures other than a thread abort mark the connection as down and pass
                // the message to Connection.Error.
                Connection.Connected = false;
                Connection.ErrorMessage = ex.Message;
                Connection.Error();
            }
        }
        private void WaitForOutlookSlot()
        {
        }
        private void DownloadAppointments()
        {
        }
        private void ProcessRecordset(SortedList <long, SCOfflineOutlookAppointment> tmp_items, bool download_attachments)
        {
        }
        /// <summary>
        /// Keeps entries whose Location contains the location text case-insensitively (an empty
        /// location matches every entry), whose End is now or later, which are not all-day unless
        /// allday is 1, and whose Location is non-empty unless blank is 1. Matches are collected in
        /// array order. Example: matches at indices 2, 5 and 9 with offset 1 return index 5.
        /// </summary>
        internal SCOfflineOutlookAppointment GetCurrentAppointment(int offset, string location, int allday, int blank )
        {
            lock (this)
            {
                if (!running)
                {
                    running = true;
                    int[] tmp = new int[0];
                    int offset_position = -1;
                    for (int i = 0; i < SortedOutlookAppointments.Length; i++)
                    {
                        if (location.Equals("") || (SortedOutlookAppointments[i].Location != null && SortedOutlookAppointments[i].Location.ToUpper().IndexOf(location.ToUpper()) > -1))
                        {
                            if (SortedOutlookAppointments[i].End.CompareTo(DateTime.Now) >= 0)
                            {
                                if (!SortedOutlookAppointments[i].AllDayEvent || allday == 1)
                                {
                                    // blank == 1 also admits appointments with an empty location;
                                    // a null Location counts as empty.
                                    if ((SortedOutlookAppointments[i].Location != null && SortedOutlookAppointments[i].Location.Length > 0) || blank == 1)
                                    {
                                        tmp = SCDesigner.add(tmp, i);
                                        if (offset_position == -1)
                                        {
                                            // This is set on the first match, when tmp has one
                                            // entry, so offset_position is always 0 whenever any
                                            // appointment matched.
                                            offset_position = tmp.Length - 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    running = false;
                    try
                    {
                        // With no matches, a negative offset, or an offset past the last match,
                        // the index is out of range; the empty catch turns that into a null
                        // result.
                        return SortedOutlookAppointments[tmp[offset_position + offset]];
                    }
                    catch (Exception ex)
                    {
                    }
                }
                return null;
            }
        }

        public override void ProcessInput(byte[] bytes_in)
        {
            //Ignored
        }

        public override byte[] ProcessOutput(byte[] bytes_out)
        {
            //Ignored
            return bytes_out;
        }

        public override void Shutdown()
        {
            // The connection is marked closed before the aborts. Each abort has its own try, so a
            // thread that was never created, or one that fails to abort, does not stop the other
            // from being aborted.
            Connection.Connected = false;
            try
            {
                DownloadAppointmentsThread.Abort();
            }
            catch (Exception ex)
            {
            }
            try
            {
                WaitForOutlookSlotThread.Abort();
            }
            catch (Exception ex)
            {
            }
            WaitForOutlookSlotThread = null;
            DownloadAppointmentsThread = null;
        }
    }
    /// <summary>
    /// A plain snapshot of one appointment, with its attachments held as raw byte arrays.
    /// </summary>
    public class SCOfflineOutlookAppointment
    {
        public string Subject;
        public byte[][] Attachments;
        public DateTime AttachmentModifiedDate;
        public DateTime ModifiedDate;
        public string RequiredAttendees;
        public string OptionalAttendees;
        public DateTime Start;
        public DateTime End;
        public bool AllDayEvent;
        public string Location;
        public string Body;
    }
}
