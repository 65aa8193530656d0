/*
 * Holds one company record as a plain data object that only stores and returns values. Only ID,
 * GUID and the added/updated audit values are exposed as public properties. The name, status and
 * contact fields are read and written solely through private get/set method pairs inside the
 * class. Every accessor is marked NoInlining so each stays a real method call, and no setter
 * validates or transforms its input.
 */
using System.Runtime.CompilerServices;
using System;
namespace TELBEZO.PAL.Models
{
    public class CompanyDTO
    {
        /// <summary>
        /// An integer key and a Guid key are kept side by side; a new instance holds 0 and
        /// Guid.Empty until both are set.
        /// </summary>
        private int id;
        private Guid guid;
        private string name;
        /// <summary>
        /// Status is a bare integer, so its default of 0 cannot be told apart from a status
        /// explicitly set to 0.
        /// </summary>
        private int statusId;
        /// <summary>
        /// The address and contact strings start as null, not empty, so readers must handle null
        /// for any field that was never set.
        /// </summary>
        private string address1;
        private string address2;
        private string city;
        private string state;
        private string postalCode;
        private string country;
        private string phone;
        private string fax;
        private string email;
        private string website;
        /// <summary>
        /// The non-nullable dates default to DateTime.MinValue, while the user IDs are nullable so
        /// an absent user stays null rather than becoming 0.
        /// </summary>
        private DateTime addedDate;
        private int? addedByUserId;
        private DateTime updatedDate;
        private int? updatedByUserId;
        public int ID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// The setter accepts any Guid, including Guid.Empty, without checking it.
        /// </summary>
        public Guid GUID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return guid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                guid = value;
            }
        }

        /// <summary>
        /// These are private accessor pairs, so outside code cannot reach these fields; exposing
        /// one requires adding a public property like those for ID or GUID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetName() { return name; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetName(string value) { name = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetStatusID() { return statusId; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetStatusID(int value) { statusId = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetAddress1() { return address1; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetAddress1(string value) { address1 = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetAddress2() { return address2; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetAddress2(string value) { address2 = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetCity() { return city; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetCity(string value) { city = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetState() { return state; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetState(string value) { state = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetPostalCode() { return postalCode; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetPostalCode(string value) { postalCode = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetCountry() { return country; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetCountry(string value) { country = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetPhone() { return phone; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetPhone(string value) { phone = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetFax() { return fax; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetFax(string value) { fax = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetEmail() { return email; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetEmail(string value) { email = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetWebsite() { return website; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetWebsite(string value) { website = value; }
        /// <summary>
        /// The value is stored exactly as given; its DateTime Kind is not normalised, so callers
        /// decide whether it is local or UTC.
        /// </summary>
        public DateTime AddedDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return addedDate;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                addedDate = value;
            }
        }

        /// <summary>
        /// Null here means no adding user was recorded; an assigned 0 is kept as 0, distinct from
        /// null.
        /// </summary>
        public int? AddedByUserID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return addedByUserId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                addedByUserId = value;
            }
        }

        /// <summary>
        /// This is set independently of AddedDate; nothing here keeps UpdatedDate at or after
        /// AddedDate.
        /// </summary>
        public DateTime UpdatedDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return updatedDate;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                updatedDate = value;
            }
        }

        public int? UpdatedByUserID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return updatedByUserId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                updatedByUserId = value;
            }
        }

        /// <summary>
        /// Leaves every field at its default: null strings, zero integers, Guid.Empty,
        /// DateTime.MinValue and null user IDs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CompanyDTO()
        {
        }
    }
}
