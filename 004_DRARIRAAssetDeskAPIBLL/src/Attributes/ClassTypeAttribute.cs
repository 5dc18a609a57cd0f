namespace DRARIRA.AssetDesk.API.BLL.Attributes;

/// <summary>
/// Names the entity class that an IOModel stands for.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class ClassTypeAttribute(Type classType) : Attribute
{
    public Type ClassType { get; } = classType;
}
