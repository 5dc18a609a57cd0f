/*
 * Builds a text-similarity lookup over stored texts with ML.NET and keeps it in step with a web
 * API. TrainAndTransformAsync fits a featurization pipeline to merged texts, keeps one feature
 * vector per text, and saves the fitted model (and, if asked, each text with its vector) through
 * PUT requests. LoadFromDBAsync and LoadTrainedModelAsync restore texts, vectors and the active
 * model. FindMostSimilarTextAsync turns a new input into a vector with that model and returns the
 * stored text with the highest cosine similarity. This relies on _vectorizedTexts and
 * _botTextAndVector_MergedTexts holding the same entries at the same index.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Controls.Common;
using Microsoft.ML;
using Microsoft.ML.Data;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace DRARIRA.AssetDesk.Bot.Helper
{
	public class BotRAG
	{
		/// <summary>
		/// Static, so every instance shares one version sequence; LoadTrainedModelAsync resets it
		/// from the active model's name.
		/// </summary>
		private static int _versionCounter = 1;
		private ApiHttpClientFactory? _apiHttpClient;
		private readonly MLContext _mlContext;
		/// <summary>
		/// Parallel to _botTextAndVector_MergedTexts: entry i holds the vector of text i, which is
		/// how FindMostSimilarTextAsync maps its best index back to a text.
		/// </summary>
		private List<VectorData> _vectorizedTexts;
		private List<BotTextAndVector_MergedText>? _botTextAndVector_MergedTexts = null;
		private ITransformer? _trainedModel;
		/// <summary>
		/// Input schema saved and loaded together with the model and reused when a single input row
		/// is loaded for transformation.
		/// </summary>
		private DataViewSchema? _schema;

		public BotRAG(ApiHttpClientFactory apiHttpClient)
		{
			_apiHttpClient = apiHttpClient;
			_mlContext = new MLContext();
			_vectorizedTexts = [];
		}

        public async Task<bool> TrainAndTransformAsync(DRARIRAPopupMessageBox PopupMessageBox, List<BotTextAndVector_MergedText> lstBotTextAndVector_MergedText, bool safeTexts = false)
        {
            _botTextAndVector_MergedTexts = lstBotTextAndVector_MergedText;

            // Only MergedText is fed into the pipeline, so any purpose prefix is part of the text
            // that gets vectorized.
            var dataView = _mlContext.Data.LoadFromEnumerable(lstBotTextAndVector_MergedText.Select(text => new TextData { Text = text.MergedText }));
            var pipeline = _mlContext.Transforms.Text.NormalizeText("NormalizedText", "Text")
                .Append(_mlContext.Transforms.Text.TokenizeIntoWords("Tokens", "NormalizedText"))
                .Append(_mlContext.Transforms.Conversion.MapValueToKey("TokenKeys", "Tokens"))
                .Append(_mlContext.Transforms.Text.ProduceNgrams("NgramFeatures", "TokenKeys", ngramLength: 2, skipLength: 0, useAllLengths: true, maximumNgramsCount: 10000000))
                .Append(_mlContext.Transforms.Text.FeaturizeText("Features", "NormalizedText"));

            _trainedModel = pipeline.Fit(dataView);
            _schema = dataView.Schema;

            var transformedData = _trainedModel.Transform(dataView);
            // Transform keeps row order, which keeps these vectors aligned with the list stored
            // above.
            _vectorizedTexts = [.. _mlContext.Data.CreateEnumerable<VectorData>(transformedData, reuseRowObject: false)];

            int lengthFirst = 0;
            foreach (var item in _vectorizedTexts)
            {
                if(item.Features != null)
                {
                    // Zero marks "no length seen yet", so the first non-null vector sets the
                    // reference length.
                    if (lengthFirst == 0) lengthFirst = item.Features.Length;

                    if (item.Features.Length != lengthFirst)
                    {
                        // Only a warning: training goes on and the vectors are kept, but
                        // CosineSimilarity later throws on any pair of differing lengths.
                        await PopupMessageBox.ShowWarning("Achtung Länge von Features weichen ab von 1. Länge. 1. Länge = " + lengthFirst.ToString() + ", fehlerhaftes item = " + item.Features.Length.ToString());
                    } 
                } 
            }
           
            // The model is saved first; texts and vectors are written only when safeTexts is true.
            return await SaveToDBAsync(PopupMessageBox, safeTexts);
        }

		public async Task<string> FindMostSimilarTextAsync(string userInput)
		{
			if (await TransformInputToVector(userInput) is not float[] vectorizedTest)
			{
				return "Fehler beim Vektorisieren der Testfrage.";
			}

			float maxSimilarity = float.MinValue;
			int bestIndex = -1;

			// Strict greater-than keeps the earlier index on ties; null vectors are skipped.
			for (int i = 0; i < _vectorizedTexts.Count; i++)
			{
				if (_vectorizedTexts[i].Features != null)
				{
					float similarity = CosineSimilarity(vectorizedTest!, _vectorizedTexts[i].Features!);
					if (similarity > maxSimilarity)
					{
						maxSimilarity = similarity;
						bestIndex = i;
					}
				}
			}
            // A best similarity of, say, 0.12 is below the threshold, so the literal string
            // "Mistral" is returned instead of a stored text.
            if (maxSimilarity < 0.15) return "Mistral";

			return bestIndex != -1
				? _botTextAndVector_MergedTexts?.Select(x => x.MergedText).ToArray()[bestIndex] ?? "Mistral"
				: "Mistral";
		}

		private async Task<float[]?> TransformInputToVector(string userInput)
		{
            // The active model is fetched from the API on every call; if that fails, the model
            // already in memory is kept.
            await LoadTrainedModelAsync();

			if (_trainedModel == null)
			{
				Console.WriteLine("Fehler: Modell wurde nicht trainiert!");
				return null;
			}

			// Passing the stored schema gives the one-row input the same column layout the model
			// was fitted on.
			var newDataView = _mlContext.Data.LoadFromEnumerable(new[] { new TextData { Text = userInput } }, _schema);
			var transformedData = _trainedModel.Transform(newDataView);

			return _mlContext.Data.CreateEnumerable<VectorData>(transformedData, reuseRowObject: false)
				.FirstOrDefault()?
				.Features;
		}

		/// <summary>
		/// Example: A = [1, 0] and B = [1, 1] give dot 1 and norms 1 and √2, so the result is about
		/// 0.707. A null B yields 0; unequal lengths throw.
		/// </summary>
		private float CosineSimilarity(float[] vectorA, float[] vectorB)
		{
            if (vectorB == null) return 0.0f;
			if (vectorA.Length != vectorB.Length)
				throw new InvalidOperationException($"Vektorgrößen stimmen nicht überein! A: {vectorA.Length}, B: {vectorB.Length}");

			float dotProduct = 0, normA = 0, normB = 0;
			for (int i = 0; i < vectorA.Length; i++)
			{
				dotProduct += vectorA[i] * vectorB[i];
				normA += vectorA[i] * vectorA[i];
				normB += vectorB[i] * vectorB[i];
			}
			// Sums are kept in float; only the square roots and the division run in double.
			return (float)(dotProduct / (Math.Sqrt(normA) * Math.Sqrt(normB)));
		}

		private async Task<bool> SaveToDBAsync(DRARIRAPopupMessageBox PopupMessageBox, bool safeTexts = false)
		{
			bool res = await SaveTrainedModelAsync(PopupMessageBox);
			if (safeTexts && _botTextAndVector_MergedTexts != null)
			{
				for (int i = 0; i < _botTextAndVector_MergedTexts.Count; i++)
				{
					// Uses index i in both lists, relying on one vector per merged text in the
					// same order; a failed text save throws and stops the loop.
					await SplitAndSaveTextAndVectorAsync(_botTextAndVector_MergedTexts[i], _vectorizedTexts[i].Features!);
				}
			}
			// Reports only whether the model save succeeded.
			return res;
		}

		public async Task<bool> SaveTrainedModelAsync(DRARIRAPopupMessageBox PopupMessageBox)
		{
			// With the counter at 4, the increment gives 5, so the name becomes "RAG Model v5".
			int localVersion = Interlocked.Increment(ref _versionCounter);
			using var modelStream = new MemoryStream();
			_mlContext.Model.Save(_trainedModel, _schema, modelStream);
			byte[] modelBlob = modelStream.ToArray();

			var botRAGModelInfo = new ADW_BotRAGModelIOModel
			{
				VersionName = $"RAG Model v{localVersion}",
				ModelBlob = modelBlob,
				ModelParameters = null,
				DateCreated = DateTime.Now,
				IsActive = true
			};

			_versionCounter++;

			var http = await _apiHttpClient!.GetAuthenticatedClient(false);
            // The PUT task is handed to GetFromJsonAsync without being awaited here; the response
            // is read from it there.
            var response = http.PutAsJsonAsync($"ADW_BotRAGModel/StoreLatestRAGModelAsActive", botRAGModelInfo);
            var jsonResp = await _apiHttpClient.GetFromJsonAsync<JsonResponse>(response);
			// Success needs the returned Data to be a boxed long, the new record's ID.
			if (jsonResp?.IsSuccess == true && jsonResp.Data != null && jsonResp.Data is long)
			{
				botRAGModelInfo.ADW_BotRAGModelID = Convert.ToInt32(jsonResp.Data);
				return true;
			}

			// On failure the pending response and the server message go to the error popup, and
			// false is returned.
			await PopupMessageBox.ShowError(response, jsonResp?.Message);
			return false;
		}

		/// <summary>
		/// Splits at the first colon only, so "Drucker: Toner: leer" gives purpose "Drucker" and
		/// text "Toner: leer". A text without a purpose is stored whole, colons and all.
		/// </summary>
		private async Task SplitAndSaveTextAndVectorAsync(BotTextAndVector_MergedText botTextAndVector_MergedText, float[] vector)
		{
			if (vector == null) return;

			string mergedText = botTextAndVector_MergedText.MergedText;

			string? purpose = null;
			string cleanText = mergedText;

			if (!string.IsNullOrWhiteSpace(botTextAndVector_MergedText.Purpose))
			{
				var parts = mergedText.Split([':'], 2);
				purpose = parts[0].Trim();
				cleanText = parts[1].Trim();
			}

			var botTextAndVectorInfo = new ADW_BotTextAndVectorIOModel
			{
                ADW_BotTextAndVectorID = botTextAndVector_MergedText.ADW_BotTextAndVectorID,
                TextContent = cleanText,
				Purpose = purpose,
				Features = ConvertVectorToByteArray(vector),
				DateAdded = DateTime.Now
			};

			var http = await _apiHttpClient!.GetAuthenticatedClient(false);
			var response = http.PutAsJsonAsync($"ADW_BotTextAndVector", botTextAndVectorInfo);
            var jsonResp = await _apiHttpClient.GetFromJsonAsync<JsonResponse>(response);
            if (jsonResp?.IsSuccess == true && jsonResp.Data != null && jsonResp.Data is long)
            {
                botTextAndVectorInfo.ADW_BotTextAndVectorID = Convert.ToInt64(jsonResp.Data);
            }
            if (jsonResp?.IsSuccess == false)
			{
				throw new Exception("Fehler beim Speichern von Text und Vektoren.");
			}
		}

		public async Task<(HttpResponseMessage, JsonResponse)> SaveTextAndVectorFromInputAsync(ADW_BotTextAndVectorIOModel model)
		{
			// Builds the same "Purpose: Text" form that LoadMergedTextsFromDBAsync trains on, so
			// the input vector is comparable with stored ones.
			string mergedText = string.IsNullOrWhiteSpace(model.Purpose)
				? model.TextContent
				: model.Purpose + ": " + model.TextContent;

			if (await TransformInputToVector(mergedText) is not float[] vector) throw new Exception("Fehler bei der Vektorisierung des eingegebenen Textes.");

			string? purpose = null;
			string cleanText = mergedText;

			if (!string.IsNullOrWhiteSpace(model.Purpose))
			{
				// Splits back at the first colon: purpose "Drucker" with text "Toner leer" becomes
				// "Drucker: Toner leer" and then again "Drucker" and "Toner leer", with Trim
				// removing the added space.
				var parts = mergedText.Split([':'], 2);
				purpose = parts[0].Trim();
				cleanText = parts[1].Trim();
			}

			model.TextContent = cleanText;
			model.Purpose = purpose;

			// The computed vector is always written, so a new entry is stored with its vector.
			model!.Features = ConvertVectorToByteArray(vector);

			// Only a new entry (ID zero or less) gets a creation date; an update keeps the one it
			// has.
			if (model?.ADW_BotTextAndVectorID <= 0) model!.DateAdded = DateTime.Now;

			var http = await _apiHttpClient!.GetAuthenticatedClient(false);

			var response = http.PutAsJsonAsync($"ADW_BotTextAndVector", model);
			var resultData = await _apiHttpClient.GetFromJsonAsync<JsonResponse>(response);
			if (resultData?.IsSuccess == true && resultData.Data != null && resultData.Data is long && model != null)
			{
				model.ADW_BotTextAndVectorID = Convert.ToInt64(resultData.Data);
			}
			// The response task is awaited here a second time for the caller; resultData can still
			// be null if reading failed.
			return (await response, resultData!);
		}

        public async Task<List<BotTextAndVector_MergedText>> LoadMergedTextsFromDBAsync()
        {
            var http = await _apiHttpClient!.GetAuthenticatedClient(false);
            var response = http.GetAsync($"ADW_BotTextAndVector");

            if (response is null)
                throw new Exception("Fehler beim Abrufen der Trainingstexte aus der Datenbank.");

            var jsonData = await _apiHttpClient.GetFromJsonAsync<JsonResponse<List<ADW_BotTextAndVector>>>(response);
            // A failed fetch, an error result or an empty list all throw; inactive rows are
            // filtered out afterwards, so the result can still be empty.
            if (jsonData is null || !jsonData.IsSuccess || jsonData.Data is null || !jsonData.Data.Any())
                throw new Exception("Keine Trainingstexte in der Datenbank gefunden.");

            // Nur kombinieren, nicht entpacken!
            return jsonData.Data
                .Where(x => x.IsActive)
                .Select(item => new BotTextAndVector_MergedText
                {
                    // Wenn ein Purpose vorhanden ist, verbinden wir ihn mit dem TextContent; sonst einfach TextContent.
                    MergedText = string.IsNullOrWhiteSpace(item.Purpose)
                        ? item.TextContent
                        : item.Purpose + ": " + item.TextContent,
                    Purpose = item.Purpose,
                    ADW_BotTextAndVectorID = item.ADW_BotTextAndVectorID
                })
                .ToList();
        }

        public async Task LoadFromDBAsync()
		{
			var http = await _apiHttpClient!.GetAuthenticatedClient(false);
			var response = http.GetAsync($"ADW_BotTextAndVector");

            var jsonData = await _apiHttpClient.GetFromJsonAsync<JsonResponse<List<ADW_BotTextAndVectorIOModel>>>(response);

            if (jsonData?.IsSuccess == true && jsonData.Data != null)
			{
				List<string> TextContents = [];
				// Rebuilt only on a successful fetch; on failure the previous vectors and texts
				// stay in place.
				_vectorizedTexts = [];

				foreach (var item in jsonData.Data.Where(x => x.IsActive))
				{
					TextContents.Add(item.TextContent);

					var vectorData = new VectorData
					{
						Features = item.Features == null ? null : ConvertByteArrayToVector(item.Features)
					};

					_vectorizedTexts.Add(vectorData);
				}

                // Filtered with the same IsActive test and in the same order as the loop, so the
                // index alignment with _vectorizedTexts holds; MergedText here is the bare
                // TextContent without a purpose prefix.
                _botTextAndVector_MergedTexts = jsonData.Data
                    .Where(x => x.IsActive)
                    .Select(item => new BotTextAndVector_MergedText
                    {
                        MergedText = item.TextContent,
                        ADW_BotTextAndVectorID = item.ADW_BotTextAndVectorID
                    })
                    .ToList();
            }

			await LoadTrainedModelAsync();
		}

		public async Task LoadTrainedModelAsync()
		{
			var http = await _apiHttpClient!.GetAuthenticatedClient(false);
			var response = http.GetAsync($"ADW_BotRAGModel/GetActiveModel");

            var jsonResp = await _apiHttpClient.GetFromJsonAsync<JsonResponse<ADW_BotRAGModelIOModel>>(response);
			
            if (jsonResp?.IsSuccess == true && jsonResp.Data != null)
			{
				var modelData = jsonResp.Data;

				if (modelData.VersionName != null)
				{
					// Takes the number at the end of the name: "RAG Model v7" sets the counter to
					// 8; names without a trailing number leave it unchanged.
					Match match = Regex.Match(modelData.VersionName, @"v(\d+)$");
					if (match.Success && int.TryParse(match.Groups[1].Value, out int lastVersion))
					{
						_versionCounter = lastVersion + 1;
					}
				}

				using var modelStream = new MemoryStream(modelData.ModelBlob);
				// Restores both the transformer and its input schema from the stored blob.
				_trainedModel = _mlContext.Model.Load(modelStream, out _schema);
			}
		}

		private byte[] ConvertVectorToByteArray(float[] vector)
		{
			// Four bytes per float, copied raw in the machine's byte order: three floats give 12
			// bytes.
			byte[] bytes = new byte[vector.Length * sizeof(float)];
			Buffer.BlockCopy(vector, 0, bytes, 0, bytes.Length);
			return bytes;
		}

		private float[] ConvertByteArrayToVector(byte[] bytes)
		{
			// A byte length not divisible by four leaves the array too short, and BlockCopy then
			// throws.
			float[] vector = new float[bytes.Length / sizeof(float)];
			Buffer.BlockCopy(bytes, 0, vector, 0, bytes.Length);
			return vector;
		}

		public byte[]? SerializeToJson(object obj)
		{
			// Null input gives null rather than the JSON text "null".
			if (obj == null)
				return null;
			// Serialisierung des Objekts in einen JSON-Byte-Array:
			return JsonSerializer.SerializeToUtf8Bytes(obj);
		}

		public T? DeserializeFromJson<T>(byte[] jsonData)
		{
			if (jsonData == null)
				return default;
			// Deserialisierung des Byte-Arrays in ein Objekt vom Typ T:
			return JsonSerializer.Deserialize<T>(jsonData);
		}
	}

	/// <summary>
	/// Carries one training text with its database ID and purpose; depending on the loader,
	/// MergedText is either "Purpose: TextContent" or the bare TextContent.
	/// </summary>
	public class BotTextAndVector_MergedText
	{
        public long ADW_BotTextAndVectorID { get; set; }
        public string MergedText { get; set; } = string.Empty;
        public string? Purpose { get; set; }
    }
}
