/*
 * Groups the construction, grid and specifications of a tubular frame with four descriptive
 * strings for XML serialization. The two XmlInclude attributes let XmlSerializer read and write
 * TubularFrameInteriorDoor and TubularFrameExteriorDoor wherever a TubularFrame is expected.
 */
using System.Xml.Serialization;

namespace Telderel.CAD.Model;

/// <summary>
/// Represents groupings of configurations for a Tubular frame.
/// </summary>
[Serializable]
[XmlInclude(typeof(TubularFrameInteriorDoor))]
[XmlInclude(typeof(TubularFrameExteriorDoor))]
public class TubularFrame
{
    #region Fields

    /// <summary>
    /// The three parts start null, since the empty constructor creates none of them. Callers or
    /// deserialization must set them.
    /// </summary>
    private TubularFrameConstruction _construction;
    private TubularFrameGrid _grid;
    private TubularFrameSpecifications _specifications;
    private bool _hideSpecifications;
    /// <summary>
    /// These strings start empty rather than null. As XmlAttribute properties, they serialize as
    /// attributes of the frame's element.
    /// </summary>
    private string _projectName = string.Empty;
    private string _description = string.Empty;
    private string _drawingNumber = string.Empty;
    private string _drawingLanguage = string.Empty;
    #endregion

    #region Constructors

    public TubularFrame() { }

    #endregion

    #region Attributes

    [XmlAttribute]
    public string ProjectName
    {
        get => _projectName; set => _projectName = value;
    }

    [XmlAttribute]
    public string Description
    {
        get => _description; set => _description = value;
    }

    [XmlAttribute]
    public string DrawingNumber
    {
        get => _drawingNumber; set => _drawingNumber = value;
    }

    [XmlAttribute]
    public string DrawingLanguage
    {
        get => _drawingLanguage; set => _drawingLanguage = value;
    }

    public TubularFrameConstruction Construction
    {
        get => _construction; set => _construction = value;
    }

    public TubularFrameGrid Grid
    {
        get => _grid; set => _grid = value;
    }

    public TubularFrameSpecifications Specifications
    {
        get => _specifications; set => _specifications = value;
    }

    public bool HideSpecifications
    {
        get => _hideSpecifications; set => _hideSpecifications = value;
    }

    #endregion
}
