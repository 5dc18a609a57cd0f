/*
 * Holds one contact person with an optional vendor link, name, title, phone, fax, mobile, email,
 * remark, an IsDeleted flag and audit fields.
 */
using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
	public class ContactPersonIOModel
	{
		#region ViewModelFields
		public int ContactPersonID { get; set; }
		public int? VendorID { get; set; }
		public string ContactName { get; set; } = string.Empty;
		public string ContactTitle { get; set; } = string.Empty;
		public string ContactPhone { get; set; } = string.Empty;
		public string ContactFax { get; set; } = string.Empty;
		public string ContactMobile { get; set; } = string.Empty;
		public string ContactEmail { get; set; } = string.Empty;
		public string ContactRemark { get; set; } = string.Empty;
		/// <summary>
		/// IsDeleted is bool? starting false, so a new instance reads as not deleted unless a
		/// caller sets true or null.
		/// </summary>
		public bool? IsDeleted { get; set; } = false;
		public DateTime LastUpdate { get; set; }
		public string LastUpdateUser { get; set; } = string.Empty;
		public string LastUpdateLogOnUser { get; set; } = string.Empty;
		#endregion
	}
}
