/*
 * Defines the XML shape used to move bot text-and-vector records and RAG model records between the
 * database and a file, along with list conversions between that shape and the entities.
 * BotModelContainer is the root that XmlSerializer reads and writes, and each of its two lists
 * holds one item type. The Extensions methods copy each property one to one, so the exporter goes
 * from entity list to container list and the importer goes back again without changing any value.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.BLL.BotTextAndModel_ImportExport
{
    /// <summary>
    /// Serializable container for bot models
    /// </summary>
    [XmlRoot("BotModelContainer")]
    public class BotModelContainer
    {
        /// <summary>
        /// Both arrays name their items Model, and XmlSerializer tells them apart by the enclosing
        /// TextAndVectorModels or RAGModels element. Each list starts empty, so a container with no
        /// records still serializes, and the import loops run zero times instead of meeting null.
        /// </summary>
        [XmlArray("TextAndVectorModels")]
        [XmlArrayItem("Model")]
        public List<BotTextAndVectorContainer> TextAndVectorModels { get; set; } = new List<BotTextAndVectorContainer>();

        [XmlArray("RAGModels")]
        [XmlArrayItem("Model")]
        public List<BotRAGModelContainer> RAGModels { get; set; } = new List<BotRAGModelContainer>();
    }
    /// <summary>
    /// One text-and-vector record as it appears in the XML. Every member is a public settable
    /// property because XmlSerializer only writes and reads such members.
    /// </summary>
    [XmlType("BotTextAndVectorContainer")]
    public class BotTextAndVectorContainer
    {
        [XmlElement("ID")]
        public long ADW_BotTextAndVectorID { get; set; }

        [XmlElement("Text")]
        public string TextContent { get; set; } = string.Empty;

        [XmlElement("Purpose")]
        public string Purpose { get; set; } = string.Empty;

        /// <summary>
        /// XmlSerializer writes a byte array as base64 text inside the Features element.
        /// </summary>
        [XmlElement("Features")]
        public byte[] Features { get; set; } = [];

        [XmlElement("DateAdded")]
        public DateTime DateAdded { get; set; }

        /// <summary>
        /// If the IsActive element is absent when reading, the initializer's true remains.
        /// </summary>
        [XmlElement("IsActive")]
        public bool IsActive { get; set; } = true;
    }

    /// <summary>
    /// One RAG model record. Its ID is an int, while the text record's ID is a long.
    /// </summary>
    [XmlType("BotRAGModelContainer")]
    public class BotRAGModelContainer
    {
        [XmlElement("ID")]
        public int ADW_BotRAGModelID { get; set; }

        [XmlElement("VersionName")]
        public string VersionName { get; set; } = string.Empty;

        [XmlElement("ModelBlob")]
        public byte[] ModelBlob { get; set; } = [];

        [XmlElement("SchemaBlob")]
        public byte[] SchemaBlob { get; set; } = [];

        /// <summary>
        /// A null string is left out of the XML and reads back as null.
        /// </summary>
        [XmlElement("ModelParameters")]
        public string? ModelParameters { get; set; }

        [XmlElement("DateCreated")]
        public DateTime? DateCreated { get; set; }

        /// <summary>
        /// A null IsActive is not written, so on reading the element is absent and the
        /// initializer's true is kept. An exported null therefore comes back as true.
        /// </summary>
        [XmlElement("IsActive")]
        public bool? IsActive { get; set; } = true;
    }
    /// <summary>
    /// Each method maps every item with Select and builds a new list. Byte arrays are assigned by
    /// reference, so the container and the entity share the same array instance. A null list throws
    /// from Select.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Converts list of <see cref="ADW_BotTextAndVector"/> entity to a list of <see cref="BotTextAndVectorContainer"/>.
        /// </summary>
        /// <param name="entity">List to converted.</param>
        /// <returns></returns>
        public static List<BotTextAndVectorContainer> ToBotTextAndVectorContainer(this List<ADW_BotTextAndVector> entity)
        {
            return entity.Select(x => new BotTextAndVectorContainer
            {
                ADW_BotTextAndVectorID = x.ADW_BotTextAndVectorID,
                TextContent = x.TextContent,
                Purpose = x.Purpose,
                Features = x.Features,
                DateAdded = x.DateAdded,
                IsActive = x.IsActive
            }).ToList();
        }
        /// <summary>
        /// Converts list of <see cref="BotTextAndVectorContainer"/> to a list of <see cref="ADW_BotTextAndVector"/> entity.
        /// </summary>
        /// <param name="model">List to converted.</param>
        /// <returns></returns>
        public static List<ADW_BotTextAndVector> ToADW_BotTextAndVector(this List<BotTextAndVectorContainer> model)
        {
            return model.Select(x => new ADW_BotTextAndVector
            {
                ADW_BotTextAndVectorID = x.ADW_BotTextAndVectorID,
                TextContent = x.TextContent,
                Purpose = x.Purpose,
                Features = x.Features,
                DateAdded = x.DateAdded,
                IsActive = x.IsActive
            }).ToList();
        }
        /// <summary>
        /// Converts list of <see cref="ADW_BotRAGModel"/> entity to a list of <see cref="BotRAGModelContainer"/>.
        /// </summary>
        /// <param name="entity">List to converted.</param>
        /// <returns></returns>
        public static List<BotRAGModelContainer> ToBotRAGModelContainer(this List<ADW_BotRAGModel> entity)
        {
            return entity.Select(x => new BotRAGModelContainer
            {
                ADW_BotRAGModelID = x.ADW_BotRAGModelID,
                VersionName = x.VersionName,
                ModelBlob = x.ModelBlob,
                SchemaBlob = x.SchemaBlob,
                ModelParameters = x.ModelParameters,
                DateCreated = x.DateCreated,
                IsActive = x.IsActive
            }).ToList();
        }
        /// <summary>
        /// Converts list of <see cref="BotRAGModelContainer"/> to a list of <see cref="ADW_BotRAGModel"/> entity.
        /// </summary>
        /// <param name="model">List to converted.</param>
        /// <returns></returns>
        public static List<ADW_BotRAGModel> ToADW_BotRAGModel(this List<BotRAGModelContainer> model)
        {
            return model.Select(x => new ADW_BotRAGModel
            {
                ADW_BotRAGModelID = x.ADW_BotRAGModelID,
                VersionName = x.VersionName,
                ModelBlob = x.ModelBlob,
                SchemaBlob = x.SchemaBlob,
                ModelParameters = x.ModelParameters,
                DateCreated = x.DateCreated,
                IsActive = x.IsActive
            }).ToList();
        }
    }
}
