/*
 * Renders the bot editor page and shows its content only to users that AuthorizeView treats as
 * authorized. The route number chooses which list component goes inside a bordered grid container.
 * No number or 801 shows the RAG model list, 802 shows the training text list, and any other
 * number leaves the container empty.
 */
using DRARIRA.AssetDesk.Bot.ADWBot.BotEditor;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace AssetManagerUI.Pages
{
    /// <summary>
    /// The int constraint means a non-numeric segment such as "/boteditor/abc" does not match this
    /// route.
    /// </summary>
    [Route("/boteditor")]
    [Route("/boteditor/{BotEditorType:int}")]
    public class BotEditorPage : ComponentBase
    {
        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] private DictionaryHelper DBDictionary { get; set; }
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject] private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }
        [Inject] private System.Net.Http.HttpClient httpClient { get; set; }
        [Inject] private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedLocalStorage ProtectedLocalStore { get; set; }

        /// <summary>
        /// Null when the address has no number (the router sets it so on the plain "/boteditor"
        /// route), so the model list shows by default.
        /// </summary>
        [Parameter] public int? BotEditorType { get; set; }

        /// <summary>
        /// Sequence numbers are fixed literals, one per call site, because Blazor's diffing matches
        /// frames between renders by them.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AuthorizeView>(0);
            // The authentication state passed in as context is not read, so all authorized users
            // get the same markup.
            builder.AddAttribute(1, "Authorized", (RenderFragment<AuthenticationState>)(context => content =>
            {
                content.OpenElement(2, "div");
                content.AddAttribute(3, "class", "p-8 m-8 grid grid-rows-[5rem_1fr] border border-solid border-borderColor rounded-lg");
                // A null type falls back to 801, so "/boteditor" and "/boteditor/801" render the
                // same. For example, 803 matches no case and leaves the div empty.
                switch (BotEditorType ?? 801)
                {
                    case 801:
                        content.OpenComponent<ADWBotRAGModelList>(4);
                        content.CloseComponent();
                        break;
                    case 802:
                        content.OpenComponent<ADWBotTrainingTextList>(5);
                        content.CloseComponent();
                        break;
                }
                content.CloseElement();
            }));
            // Unauthorized users get an empty fragment, with no redirect or message.
            builder.AddAttribute(6, "NotAuthorized", (RenderFragment<AuthenticationState>)(context => content => { }));
            builder.CloseComponent();
        }
    }
}
