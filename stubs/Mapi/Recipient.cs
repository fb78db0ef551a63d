using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Collections;

namespace SCDesigner.Helper
{
    /// <summary>
    /// Helper class to represent a mail recipient.
    /// </summary>
    public class Recipient
    {
        /// <summary>
        /// Mandatory field describing the recipient's e-mail address.
        /// </summary>
        public string Address;

        /// <summary>
        /// Optional field with the recipient's display name.
        /// </summary>
        public string DisplayName;

        /// <summary>
        /// Optional field describing the recipient's recipient class. By default this is set to recipient type "To".
        /// </summary>
        public MapiMailMessage.RecipientType RecipientType = MapiMailMessage.RecipientType.To;

        /// <summary>
        /// Constructor for the recipient class that accepts an e-mail address.
        /// </summary>
        /// <param name="address">An e-mail address.</param>
        public Recipient(string address)
        {
            this.Address = address;
        }

        /// <summary>
        /// Constructor for the recipient class that accepts an e-mail address and a display name.
        /// </summary>
        /// <param name="displayName">A display name.</param>
        /// <param name="address">An e-mail address.</param>
        public Recipient(string address, string displayName)
        {
            this.Address = address;
            this.DisplayName = displayName;
        }

        /// <summary>
        /// Constructor for the recipient class that accepts an e-mail address and a recipient type.
        /// </summary>
        /// <param name="address">An e-mail address.</param>
        /// <param name="recipientType">A recipient type.</param>
        public Recipient(string address, MapiMailMessage.RecipientType recipientType)
        {
            this.Address = address;
            this.RecipientType = recipientType;
        }

        /// <summary>
        /// Constructor for the recipient class that accepts an e-mail address, a display name and a recipient type.
        /// </summary>
        /// <param name="address">An e-mail address.</param>
        /// <param name="displayName">A display name.</param>
        /// <param name="recipientType">A recipient type.</param>
        public Recipient(string address, string displayName, MapiMailMessage.RecipientType recipientType)
        {
            this.Address = address;
            this.DisplayName = displayName;
            this.RecipientType = recipientType;
        }

        /// <summary>
        /// Returns a MapiRecipDesc structure containing data about a recipient.
        /// </summary>
        internal MapiMailMessage.MAPIHelperInterop.MapiRecipDesc GetInteropRepresentation()
        {
            MapiMailMessage.MAPIHelperInterop.MapiRecipDesc returnValue = new MapiMailMessage.MAPIHelperInterop.MapiRecipDesc();
            // Without a display name the address goes into Name and Address stays unset. With one,
            // both are filled.
            if (this.DisplayName == null)
                returnValue.Name = this.Address;
            else
            {
                returnValue.Name = this.DisplayName;
                returnValue.Address = this.Address;
            }

            // The enum's numeric value is passed through unchanged as the recipient class.
            returnValue.RecipientClass = (int)this.RecipientType;
            return returnValue;
        }
    }

    /// <summary>
    /// A class that represents a collection of mail recipients.
    /// </summary>
    public class RecipientCollection : CollectionBase
    {
        /// <summary>
        /// A Marshalling structure that supports automatic disposal.
        /// </summary>
        internal struct InteropRecipientCollection : IDisposable
        {
            /// <summary>
            /// A pointer to the unmanaged memory, that will be used for sending structured information to the MAPI Api via pInvoke.
            /// </summary>
            private IntPtr _handle;
            /// <summary>
            /// The entry count is captured at construction. Dispose walks exactly this many
            /// entries, so later changes to the collection do not affect freeing.
            /// </summary>
            private int _count;

            /// <summary>
            /// Packs every recipient into one unmanaged block, laid end to end. Because this is a
            /// struct, copies share the handle. Dispose exactly one copy, exactly once.
            /// </summary>
            public InteropRecipientCollection(RecipientCollection outer)
            {
                _count = outer.Count;
                // An empty collection allocates nothing, and Handle stays IntPtr.Zero.
                if (_count == 0)
                {
                    _handle = IntPtr.Zero;
                }
                else
                {
                    // The block is count times entry size. For example, with a 24-byte entry, 3
                    // recipients take 72 bytes at offsets 0, 24 and 48.
                    int msize = Marshal.SizeOf(typeof(MapiMailMessage.MAPIHelperInterop.MapiRecipDesc));
                    _handle = Marshal.AllocHGlobal(_count * msize);
                    long currentOffset = this._handle.ToInt64();
                    foreach (Recipient r in outer)
                    {
                        MapiMailMessage.MAPIHelperInterop.MapiRecipDesc item = r.GetInteropRepresentation();
                        // fDeleteOld is false because the new block holds no earlier structure
                        // whose strings could be freed.
                        Marshal.StructureToPtr(item, (IntPtr)currentOffset, false);
                        currentOffset += msize;
                    }
                }
            }

            public IntPtr Handle
            {
                get { return this._handle; }
            }

            /// <summary>
            /// Each entry is destroyed first to free the strings StructureToPtr allocated, and only
            /// then the block itself. Clearing the handle makes a second call on the same value a
            /// no-op.
            /// </summary>
            public void Dispose()
            {
                if (this._handle != IntPtr.Zero)
                {
                    Type interopType = typeof(MapiMailMessage.MAPIHelperInterop.MapiRecipDesc);
                    int size = Marshal.SizeOf(interopType);
                    long currentOffset = this._handle.ToInt64();
                    for (int i = 0; i < _count; i++)
                    {
                        Marshal.DestroyStructure((IntPtr)currentOffset, interopType);
                        currentOffset += size;
                    }

                    Marshal.FreeHGlobal(this._handle);
                    this._handle = IntPtr.Zero;
                    this._count = 0;
                }
            }
        }

        /// <summary>
        /// Adds an instance of type Recipient to the current collection.
        /// </summary>
        /// <param name="value">The Recipient to add to the collection.</param>
        public void Add(Recipient value)
        {
            // Duplicates are kept; each becomes its own entry in the unmanaged block.
            this.List.Add(value);
        }

        /// <summary>
        /// Adds an instance of type Recipient to the current collection.
        /// </summary>
        /// <param name="address">A string representing the Recipient to add to the collection.</param>
        public void Add(string address)
        {
            this.Add(new Recipient(address));
        }

        /// <summary>
        /// Adds an instance of type Recipient to the current collection.
        /// </summary>
        /// <param name="address">A string representing the Recipient to add to the collection.</param>
        public void Add(string address, string displayName)
        {
            this.Add(new Recipient(address, displayName));
        }

        /// <summary>
        /// Adds an instance of type Recipient to the current collection.
        /// </summary>
        /// <param name="address">A string representing the Recipient to add to the collection.</param>
        public void Add(string address, MapiMailMessage.RecipientType recipientType)
        {
            this.Add(new Recipient(address, recipientType));
        }

        /// <summary>
        /// Adds an instance of type Recipient to the current collection.
        /// </summary>
        /// <param name="address">A string representing the Recipient to add to the collection.</param>
        public void Add(string address, string displayName, MapiMailMessage.RecipientType recipientType)
        {
            this.Add(new Recipient(address, displayName, recipientType));
        }

        /// <summary>
        /// Represents the entry at the specified index of the Recipient.
        /// </summary>
        /// <param name="index">The zero-based index of the entry to locate in the collection.</param>
        /// <value>
        /// The entry at the specified index of the collection.
        /// </value>
        /// <exception cref="System.ArgumentOutOfRangeException">index is outside the valid range of indexes for the collection.</exception>
        public Recipient this[int index]
        {
            get
            {
                return ((Recipient)(this.List[index]));
            }
        }

        /// <summary>
        /// Creates a marshalling structure to be used when sending data via pInvoke to Mapi32.dll.
        /// </summary>
        internal InteropRecipientCollection GetInteropRepresentation()
        {
            // The caller owns the returned block and must Dispose it after the unmanaged call
            // returns.
            return new InteropRecipientCollection(this);
        }
    }
}
