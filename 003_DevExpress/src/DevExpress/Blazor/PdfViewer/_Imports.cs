/*
 * Empty class whose only method, Execute, does nothing.
 */
namespace DevExpress.Blazor.PdfViewer {
	public class _Imports {
		protected void Execute() { }
	}
}
