/*
 * Renders a read-only detail panel for one printer record by building the Blazor render tree by
 * hand. BuildRenderTree emits an outer div and, only for a record with a nonzero HWPrinterID, a
 * header plus a two-column grid. The header's caption depends on the network flag. Each text field
 * of the grid is produced by AddTextRow, and the grid ends with a checkbox for the network flag.
 * Every control gets a change callback and an expression bound to a NodeDetail property, and each
 * is also marked ReadOnly.
 */
#pragma warning disable 1591

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_Printer
{
	using System;
	using System.Linq.Expressions;
	using System.Net.Http;
	using Blazored.LocalStorage;
	using Microsoft.AspNetCore.Components;
	using Microsoft.AspNetCore.Components.Forms;
	using Microsoft.AspNetCore.Components.Rendering;
	using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
	using Microsoft.AspNetCore.Components.Web;
	using Microsoft.AspNetCore.Components.Web.Virtualization;
	using Microsoft.AspNetCore.Http;
	using Microsoft.JSInterop;
	using AssetManagerUI.Shared;
	using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
	using DRARIRA.AssetDesk.Controls;
	using DRARIRA.AssetDesk.Controls.Controllers;
	using DRARIRA.Controls.Controls.Common;
	using DRARIRA.AssetDesk.API.BLL.IOModels;
	using AssetManagerUI.Shared.Components.Details.Resources;

	public class Hw_Printer_Detail : ComponentBase
	{
		private const string HeaderClass = "bg-[#83888c] font-bold p-3 rounded-lg text-xl";

		[Parameter]
		public HWPrinterIOModel NodeDetail { get; set; }

		[Inject]
		private LocalizationDataHelper DBLocalizationData { get; set; }

		[Inject]
		private DictionaryHelper DBDictionary { get; set; }

		[Inject]
		private ADManagerSetHelper ADManagerSetClassic { get; set; }

		[Inject]
		private NavigationManager Navigation { get; set; }

		[Inject]
		private IJSRuntime JsRuntime { get; set; }

		[Inject]
		private ApiHttpClientFactory apiHttpClient { get; set; }

		[Inject]
		private ILocalStorageService LocalStorage { get; set; }

		[Inject]
		private HttpClient httpClient { get; set; }

		[Inject]
		private ProtectedSessionStorage ProtectedSessionStore { get; set; }

		[Inject]
		private ProtectedLocalStorage ProtectedLocalStore { get; set; }

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// A missing parameter is replaced with a new model, so the property reads below never
			// see null.
			if (NodeDetail == null)
			{
				NodeDetail = new HWPrinterIOModel();
			}

			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "grid max-h-assetInfoTreeMaxHeight content-start pl-5 pt-1");

			// When the ID is 0, only the empty outer div is rendered.
			if (NodeDetail != null && NodeDetail.HWPrinterID != 0)
			{
				// IsNetworkPrinter is a nullable bool, so null and false both fall to the plain
				// printer caption. The two branches use different sequence numbers (5–7 and 2–4)
				// so the diff treats them as distinct frames.
				if (NodeDetail.IsNetworkPrinter == true)
				{
					builder.OpenElement(5, "div");
					builder.AddAttribute(6, "class", HeaderClass);
					builder.AddContent(7, LocalizationDetailRESX.NetworkPrinter);
					builder.CloseElement();
				}
				else
				{
					builder.OpenElement(2, "div");
					builder.AddAttribute(3, "class", HeaderClass);
					builder.AddContent(4, LocalizationDetailRESX.Printer);
					builder.CloseElement();
				}

				builder.OpenElement(8, "div");
				builder.AddAttribute(9, "class", "grid grid-cols-[22rem_1fr] gap-4 p-16 w-full ronded-xl text-xl content-start mt-2 rounded-lg border");
				builder.AddAttribute(10, "style", "overflow:auto");

				if (NodeDetail != null)
				{
					// AddTextRow consumes twelve sequence numbers from its base, so bases are
					// spaced 12 apart. For example, 11 uses 11..22 and 23 uses 23..34, and the
					// last row at 95 ends at 106, which is why the checkbox row starts at 107.
					// Inserting a row means shifting every later base so sequences stay unique.
					AddTextRow(builder, 11, "printer_PrinterName", LocalizationDetailRESX.Name,
						NodeDetail.PrinterName, value => NodeDetail.PrinterName = value, () => NodeDetail.PrinterName);
					AddTextRow(builder, 23, "printer_Description", LocalizationDetailRESX.Description,
						NodeDetail.Description, value => NodeDetail.Description = value, () => NodeDetail.Description);
					AddTextRow(builder, 35, "printer_Driver", LocalizationDetailRESX.Driver,
						NodeDetail.Driver, value => NodeDetail.Driver = value, () => NodeDetail.Driver);
					AddTextRow(builder, 47, "printer_Resolution", LocalizationDetailRESX.Resolution,
						NodeDetail.Printer_Resolution, value => NodeDetail.Printer_Resolution = value, () => NodeDetail.Printer_Resolution);
					AddTextRow(builder, 59, "printer_Location", LocalizationDetailRESX.Location,
						NodeDetail.Location, value => NodeDetail.Location = value, () => NodeDetail.Location);
					AddTextRow(builder, 71, "printer_PortName", LocalizationDetailRESX.PortName,
						NodeDetail.PortName, value => NodeDetail.PortName = value, () => NodeDetail.PortName);
					AddTextRow(builder, 83, "printer_ShareName", LocalizationDetailRESX.ShareName,
						NodeDetail.ShareName, value => NodeDetail.ShareName = value, () => NodeDetail.ShareName);
					AddTextRow(builder, 95, "printer_Status", LocalizationDetailRESX.Status,
						NodeDetail.Status, value => NodeDetail.Status = value, () => NodeDetail.Status);

					builder.OpenElement(107, "label");
					builder.AddAttribute(108, "class", "font-medium my-auto");
					builder.AddAttribute(109, "for", "printer_IsNetworkPrinter");
					builder.AddContent(110, LocalizationDetailRESX.NetworkPrinter);
					// The question mark and colon are added as their own content frame after the
					// localized caption.
					builder.AddContent(111, "?:");
					builder.CloseElement();
					builder.AddMarkupContent(112, "\r\n\t\t\t\t");
					builder.OpenComponent<DRARIRACheckBox<bool?>>(113);
					builder.AddComponentParameter(114, "Id", "os-printer_IsNetworkPrinter");
					builder.AddComponentParameter(115, "ReadOnly", true);
					builder.AddComponentParameter(116, "Value", NodeDetail.IsNetworkPrinter);
					// The callback writes the new value straight into the NodeDetail instance,
					// which is the same object held by the parent parameter.
					builder.AddComponentParameter(117, "ValueChanged",
						EventCallback.Factory.Create<bool?>(this, (bool? value) => NodeDetail.IsNetworkPrinter = value));
					// The expression tells the component which model property it is bound to, the
					// same role TextExpression plays for the text rows.
					builder.AddComponentParameter(118, "ValueExpression",
						(Expression<Func<bool?>>)(() => NodeDetail.IsNetworkPrinter));
					builder.CloseComponent();
				}

				builder.CloseElement();
			}

			builder.CloseElement();
		}

		/// <summary>
		/// Writes one label and one DRARIRATextBox at sequence through sequence + 11. The label's
		/// for attribute and the text box Id share the same id. The setter and expression refer to
		/// the caller's NodeDetail property.
		/// </summary>
		private void AddTextRow(RenderTreeBuilder builder, int sequence, string id, string caption, string value,
			Action<string> setValue, Expression<Func<string>> valueExpression)
		{
			builder.OpenElement(sequence, "label");
			builder.AddAttribute(sequence + 1, "class", "font-medium my-auto");
			builder.AddAttribute(sequence + 2, "for", id);
			builder.AddContent(sequence + 3, caption);
			builder.AddContent(sequence + 4, ":");
			builder.CloseElement();
			// This whitespace markup sits between label and input, and it takes a sequence slot
			// like any other frame.
			builder.AddMarkupContent(sequence + 5, "\r\n\t\t\t\t");
			builder.OpenComponent<DRARIRATextBox>(sequence + 6);
			builder.AddComponentParameter(sequence + 7, "Id", id);
			builder.AddComponentParameter(sequence + 8, "ReadOnly", true);
			builder.AddComponentParameter(sequence + 9, "Text", value);
			// Wraps the plain setter in an EventCallback tied to this component, so a change
			// notification is delivered to this component as the receiver.
			builder.AddComponentParameter(sequence + 10, "TextChanged", EventCallback.Factory.Create<string>(this, setValue));
			builder.AddComponentParameter(sequence + 11, "TextExpression", valueExpression);
			builder.CloseComponent();
		}
	}
}
#pragma warning restore 1591
