/*
 * Serves tree lookups over log groups through the ADW_TREE procedure. GetParents(long) climbs from
 * a node toward the root: each pass calls the procedure for one node, reads the first row, keeps
 * it if it is a connected node with an ID, and moves to its ParentNodeID. The pass repeats until a
 * row is missing or has no parent. The GetParents overload that takes a connected node type and ID
 * first finds the matching LogGroup, then makes the same climb. SearchAsync calls the same
 * procedure with a group name in place of a node ID and returns every row.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using System.Data;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.CommonFunct.Classes;

namespace DRARIRA.AssetDesk.API.BLL.Services.Special.Tree
{
    public class SearchService : ISearchService, IScopedDependency
    {
        private readonly IRepository<LogGroup> _logGroupRepository;
        private ITokenManagerService? _tokenManagerService;
        private ICurrentContextService? _currentContextService;

        public SearchService(IRepository<LogGroup> logGroupRepository,
                               ICurrentContextService currentContextService,
                               ITokenManagerService tokenManagerService)
        {
            _logGroupRepository = logGroupRepository;
            _tokenManagerService = tokenManagerService;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetParents(long searchedNodeId, CancellationToken cancellationToken)
        {
            // Filled from the searched node upward, so the first entry is the starting node (if
            // kept) and the last is the highest ancestor reached.
            List<TreeNodeData> parentNodeList = new List<TreeNodeData>();

            bool hasParent = true;
            // One database call per level. For example, node 7 with parent 3, whose ParentNodeID
            // is null, takes two calls and gives [7, 3].
            while (hasParent)
            {
                // Read again on each pass; it is the same user throughout the climb.
                long p2 = _currentContextService!.GetCurrentUserId();

                List<SqlParameter> adwTree = new List<SqlParameter>
                {
                    new("@UserAdminID", p2),
                    new("@LogGroupID", searchedNodeId)
                };

                DataTable dt1 = await _logGroupRepository.ExecuteFromStoredProcedure("ADW_TREE", adwTree.ToArray());

                // Only the first row is used; any further rows are ignored.
                IOModels.Special.Tree.TreeNodeIOModel treeNode2 = ListConverter.ToList<TreeNodeIOModel>(dt1).FirstOrDefault();

                if (treeNode2 != null)
                {
                    // Nodes of type None or with a zero TreeNodeID are left out of the list, but
                    // the climb still continues to their parent.
                    if (treeNode2.ConnectedNodeType != (int)ConnectedNodeType.None && treeNode2.TreeNodeID != default(long))
                    {
                        parentNodeList.Add(new TreeNodeData(treeNode2.DisplayName,
                                                            Convert.ToInt64(treeNode2.TreeNodeID),
                                                            treeNode2.ParentNodeID,
                                                            treeNode2.ConnectedNodeID,
                                                            treeNode2.ConnectedNodeType,
                                                            treeNode2.HasChild,
                                                            "",
                                                            treeNode2.AssetTypeID,
                                                            treeNode2.ObjectRight,
                                                            null));
                    }

                    // A null ParentNodeID marks the top of the chain and ends the loop after this
                    // node.
                    if (!treeNode2.ParentNodeID.HasValue)
                    {
                        hasParent = false;
                    }
                    else
                    {
                        // The method parameter doubles as the loop cursor, so the next pass
                        // queries the parent.
                        searchedNodeId = treeNode2.ParentNodeID.Value;
                    }
                }
                else
                {
                    hasParent = false;
                }
            }

            return new JsonResponse { IsSuccess = true, Data = parentNodeList };
        }

        public async Task<JsonResponse> GetParents(int connectedNodeType, long connectedNodeId, CancellationToken cancellationToken)
        {
            // Takes the first log group whose RefType and RefID match the connected node.
            LogGroup? logGroup = await _logGroupRepository.GetAsync(x => x.RefType == connectedNodeType && x.RefID == connectedNodeId, cancellationToken).FirstOrDefaultAsync();

            if (
                logGroup == null
                || logGroup.LogGroupID == default(long)
                )
            {
                // This is the only path in the service that returns IsSuccess false: when no log
                // group matches or its ID is zero.
                return new JsonResponse { IsSuccess = false, Data = null };
            }
            else
            {
                return await GetParents(logGroup.LogGroupID, cancellationToken);
            }
        }

        public async Task<JsonResponse> SearchAsync(SearchIOModel searchObj, CancellationToken cancellationToken)
        {
            long p2 = _currentContextService!.GetCurrentUserId();

            // Passes @GroupName instead of @LogGroupID, so the procedure is called here without a
            // node ID.
            List<SqlParameter> adwMysearch = new List<SqlParameter>
            {
                new("@UserAdminID", p2),
                new("@GroupName", searchObj.SearchText)
            };

            DataTable dt1 = await _logGroupRepository.ExecuteFromStoredProcedure("ADW_TREE", adwMysearch.ToArray());

            List<TreeNodeIOModel> treeNodes = ListConverter.ToList<TreeNodeIOModel>(dt1);

            // TotalCount is the number of rows returned, since no paging is applied.
            int totalRecord = treeNodes.Count();

            return new JsonResponse { IsSuccess = true, Data = treeNodes, TotalCount = totalRecord };
        }
    }
}
