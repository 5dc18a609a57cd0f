using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace AssetDesk.API.Tests;

/// <summary>
/// The asset tree below its roots (LogGroupService): a user sees at every level only the nodes that his roles grant, as
/// ADW_TREE shows the roots.
/// </summary>
[Collection("Database")]
public class TreeRoleFilterTests(ApiFactory factory)
{
    private readonly string tag = Guid.NewGuid().ToString("N")[..8];

    private static async Task<T> Add<T>(T entity) where T : class
    {
        using var db = TestDatabase.NewContext();
        db.Add(entity);
        await db.SaveChangesAsync();
        return entity;
    }

    [Fact]
    public async Task ChildrenAndTheBranchToANodeHoldOnlyTheGrantedNodes()
    {
        var user = await Add(new UserAdmin { UserName = $"u{tag}" });
        var role = await Add(new UserRole { UserRoleName = $"r{tag}" });
        await Add(new UserAdminToUserRole { UserAdminID = user.UserAdminID, UserRoleID = role.UserRoleID });
        async Task<int> Node(string name, int? parent, bool granted)
        {
            var node = await Add(new LogGroup { GroupName = $"{name} {tag}", ParentLogGroupID = parent, RefType = 0, LastUpdate = DateTime.Now });
            if (granted)
                await Add(new UserRoleToLogGroup { LogGroupID = node.LogGroupID, UserRoleID = role.UserRoleID });
            return node.LogGroupID;
        }
        int root = await Node("Root", null, true), open = await Node("Open", root, true), hidden = await Node("Hidden", root, false);
        await Node("Under hidden", hidden, true);
        await Node("Not granted", open, false);
        var client = factory.ClientFor(user.UserAdminID, user.UserName);

        var children = (await client.GetAsync($"api/LogGroup/{root}/Children").ReadResponse<List<TreeNodeIOModel>>()).Data;
        Assert.Equal([(open, false)], children.Select(x => ((int)x.TreeNodeID, x.HasChild)));
        var related = await client.GetAsync($"api/LogGroup/{open}/BuildRelatedTree").ReadResponse<SearchTreeResponseModel>();
        Assert.Equal([open], related.Data.NodesData.Children.Select(x => (int)x.TreeNodeID));
        var hiddenBranch = await client.GetAsync($"api/LogGroup/{hidden}/BuildRelatedTree").ReadResponse<SearchTreeResponseModel>();
        Assert.Equal((false, ErrorCodes.TreeNodeNotFound), (hiddenBranch.IsSuccess, (ErrorCodes)(int)hiddenBranch.ErrorCode));
        // Granting groups to roles reads the whole tree.
        var all = (await client.GetAsync("api/LogGroup/GetRoleGroupsTreeData").ReadResponse<List<TreeNodeIOModel>>()).Data;
        Assert.Contains(hidden, all.Select(x => (int)x.TreeNodeID));
    }
}
