/*
 * Imports bot text-and-vector and RAG model records from an XML file into their repositories when
 * the file is newer than the last import. It also exports all records from those repositories to
 * the same file. The file's last write time, cut to whole minutes, is kept as a text setting in
 * the ADManagerSet repository and compared on each import run. Both methods catch every exception
 * and report it in a JsonResponse instead of throwing.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using System.Threading;

namespace DRARIRA.AssetDesk.API.BLL.BotTextAndModel_ImportExport
{
    public interface IBotModelImporter : IScopedDependency
    {
        Task<JsonResponse> ImportBotModelAsync(CancellationToken cancellationToken);

        Task<JsonResponse> ExportBotModelAsync(CancellationToken cancellationToken);
    }
    public class BotModelImporter : IBotModelImporter
    {
        /// <summary>
        /// This is a relative name, so import and export both resolve the file against the
        /// process's current directory.
        /// </summary>
        const string BotModelContainerFileName = "BotModelContainer.config";
        /// <summary>
        /// SettingName of the ADManagerSet row that holds the write time of the last imported file.
        /// </summary>
        const string BotModelContainerFileDate = "BotModelContainerFileDate";

        private readonly IRepository<ADManagerSet> _aDManagerSetRepository;
        private readonly IRepository<ADW_BotTextAndVector> _aDW_BotTextAndVectorRepository;
        private readonly IRepository<ADW_BotRAGModel> _aDW_BotRAGModelRepository;

        public BotModelImporter(
            IRepository<ADManagerSet> aDManagerSetRepository,
            IRepository<ADW_BotTextAndVector> aDW_BotTextAndVectorRepository,
            IRepository<ADW_BotRAGModel> aDW_BotRAGModelRepository
            )
        {
            _aDManagerSetRepository = aDManagerSetRepository;
            _aDW_BotTextAndVectorRepository = aDW_BotTextAndVectorRepository;
            _aDW_BotRAGModelRepository = aDW_BotRAGModelRepository;
        }
        public async Task<JsonResponse> ImportBotModelAsync(CancellationToken cancellationToken)
        {
            try
            {
                if(File.Exists(BotModelContainerFileName))
                {
                    var adminSettingDate = _aDManagerSetRepository.GetAsync(x => x.SettingName == BotModelContainerFileDate, cancellationToken)
                        .FirstOrDefault();
                    DateTime dt = DateTime.MinValue;
                    // With no stored setting the import goes ahead. If a stored value does not
                    // parse as a date, the whole block is skipped and the method still reports
                    // success.
                    if (adminSettingDate is null || DateTime.TryParse(adminSettingDate?.SettingValue?.ToString(), out dt))
                    {
                        var lastdateMod = File.GetLastWriteTime(BotModelContainerFileName);
                        // Seconds and smaller units are dropped so that the stored text and the
                        // next comparison use the same minute value. A file written at 10:15:42 is
                        // recorded as 10:15:00, and a later run on the unchanged file finds
                        // 10:15:00 not greater than 10:15:00 and skips it.
                        lastdateMod = new DateTime(lastdateMod.Year, lastdateMod.Month, lastdateMod.Day, lastdateMod.Hour, lastdateMod.Minute, 0);
                        // The comparison is on FILETIME ticks. dt stays DateTime.MinValue when no
                        // setting exists, but the null check already lets that case through.
                        if (adminSettingDate is null || lastdateMod.ToFileTime() > dt.ToFileTime())
                        {
                            // Null here covers both a missing file and any read or XML error. In
                            // that case the stored date is left unchanged, so the next run tries
                            // again.
                            var lstbotModelContainer = BotModelSerializer.DeserializeModels(BotModelContainerFileName);
                            if (lstbotModelContainer is not null)
                            {
                                List<ADW_BotTextAndVector> lstbotTextAndVector = lstbotModelContainer.TextAndVectorModels.ToADW_BotTextAndVector();
                                // Each record is saved one at a time, in order, with its exported
                                // ID passed along.
                                foreach (var aDW_BotTextAndVector in lstbotTextAndVector)
                                    await _aDW_BotTextAndVectorRepository.SaveEntityWithIdentityAsync(aDW_BotTextAndVector, aDW_BotTextAndVector.ADW_BotTextAndVectorID, cancellationToken);

                                List<ADW_BotRAGModel> lstbotRAGModel = lstbotModelContainer.RAGModels.ToADW_BotRAGModel();
                                foreach (var aDW_BotRAGModel in lstbotRAGModel)
                                    await _aDW_BotRAGModelRepository.SaveEntityWithIdentityAsync(aDW_BotRAGModel, aDW_BotRAGModel.ADW_BotRAGModelID, cancellationToken);

                                // The setting is created on first import and updated afterwards,
                                // only once all records are saved. A failure partway through
                                // leaves the old date, so the file is imported again on the next
                                // run.
                                if (adminSettingDate is null)
                                    adminSettingDate = new ADManagerSet { SettingName = BotModelContainerFileDate };

                                adminSettingDate.SettingValue = lastdateMod.ToString();
                                await _aDManagerSetRepository.UpdateAsync(adminSettingDate, cancellationToken, true);
                            }
                        }
                    }
                }
                return new JsonResponse { IsSuccess = true };
            }
            catch (Exception ex)
            {
                // Any exception, including cancellation, becomes a failed response carrying
                // ErrorCodes.LicenseNumberError and the exception message.
                return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.LicenseNumberError, Message = ex.Message };
            }
        }
        public async Task<JsonResponse> ExportBotModelAsync(CancellationToken cancellationToken)
        {
            try
            {
                // The always-true predicate reads every row of each table.
                List<ADW_BotTextAndVector> lstbotTextAndVector = await _aDW_BotTextAndVectorRepository.GetAsync(x => true, cancellationToken).ToListAsync();
                List<ADW_BotRAGModel> lstbotRAGModel = await _aDW_BotRAGModelRepository.GetAsync(x => true, cancellationToken).ToListAsync();

                var container = new BotModelContainer
                {
                    TextAndVectorModels = lstbotTextAndVector.ToBotTextAndVectorContainer(),
                    RAGModels = lstbotRAGModel.ToBotRAGModelContainer()
                };
                // Overwrites the whole file, which also moves its last write time forward.
                BotModelSerializer.SerializeModels(container, BotModelContainerFileName);

                return new JsonResponse { IsSuccess = true };
            }
            catch (Exception ex)
            {
                return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.LicenseNumberError, Message = ex.Message };
            }
        }
    }
}
