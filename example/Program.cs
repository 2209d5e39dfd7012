// Does what the configurator server does: reads a door model from JSON, draws it and writes every export.
// Usage: dotnet run --project example -- <model type> <model.json> <output folder>
// A combination sheet takes a JSON object with one property per door, named after its model type.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Telderel.CAD.Cabinet;
using Telderel.CAD.Model;

// Exactly three arguments are needed: the model type, the JSON file and the output folder. Exit
// code 2 marks a usage error, and 1 marks an unreadable file or an unknown model type.
if (args.Length != 3)
{
    Console.Error.WriteLine("Usage: dotnet run --project example -- <model type> <model.json> <output folder>");
    return 2;
}

string type = args[0];
JObject json;
// Only read errors, permission errors and JSON parse errors are caught here; any other exception
// ends the program unhandled. A root that is not a JSON object also fails to parse as a JObject.
try
{
    json = JObject.Parse(File.ReadAllText(args[1]));
}
catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is JsonException)
{
    Console.Error.WriteLine($"Cannot read the model file {args[1]}: {e.Message}");
    return 1;
}

// Reads one door of a combination sheet from the property named after its model type. That
// property must be present in the JSON object.
T Part<T>(string name) => json[name].ToObject<T>();

// Each model type yields one drawing, except a sectional door, which yields a leaf drawing and a
// movement drawing, each from its own deserialisation of the same JSON. An unrecognised type gives
// null.
Drawing[] drawings = type switch
{
    "SteelDoorSingleSwing" => [new SteelDoorDrawing(json.ToObject<SteelDoorSingleSwing>())],
    "SteelDoorDoubleSwing" => [new SteelDoorDrawing(json.ToObject<SteelDoorDoubleSwing>())],
    "SteelWallHatch" => [new SteelWallHatchDrawing(json.ToObject<SteelWallHatch>())],
    "TubularFrameExteriorDoor" => [new TubularFrameExteriorDoorDrawing(json.ToObject<TubularFrameExteriorDoor>())],
    "TubularFrameInteriorDoor" => [new TubularFrameInteriorDoorDrawing(json.ToObject<TubularFrameInteriorDoor>())],
    "SideDoor" => [new SideDoorDrawing(json.ToObject<SideDoor>())],
    "HingedGarageDoor" => [new HingedGarageDoorDrawing(json.ToObject<HingedGarageDoor>())],
    "SectionalDoor" => [new DoorLeafDrawing(json.ToObject<SectionalDoor>()), new DoorMovementDrawing(json.ToObject<SectionalDoor>())],
    "RollerDoor" => [new DoorCurtainDrawing(json.ToObject<RollerDoor>())],
    "HingedGarageDoorSectionalDoor" => [new HingedGarageDoorSectionalDoorDrawing(Part<HingedGarageDoor>("HingedGarageDoor"), Part<SectionalDoor>("SectionalDoor"))],
    "HingedGarageDoorSideDoor" => [new HingedGarageDoorSideDoorDrawing(Part<HingedGarageDoor>("HingedGarageDoor"), Part<SideDoor>("SideDoor"))],
    "SideDoorHingedGarageDoor" => [new SideDoorHingedGarageDoorDrawing(Part<SideDoor>("SideDoor"), Part<HingedGarageDoor>("HingedGarageDoor"))],
    "SideDoorSectionalDoor" => [new SideDoorSectionalDoorDrawing(Part<SideDoor>("SideDoor"), Part<SectionalDoor>("SectionalDoor"))],
    "EmptyDrawingModel" => [new NotImplementedDrawing()],
    _ => null
};
if (drawings == null)
{
    Console.Error.WriteLine($"Unknown model type: {type}");
    return 1;
}

Directory.CreateDirectory(args[2]);
foreach (Drawing drawing in drawings)
{
    drawing.Create();
    // Create runs before any export. Files are named after the drawing class, so a sectional
    // door's two drawings land in separate files, for example DoorLeafDrawing.dxf and
    // DoorMovementDrawing.dxf.
    string name = Path.Combine(args[2], drawing.GetType().Name);
    using (FileStream s = File.Create(name + ".dxf")) drawing.ExportDXF(s);
    using (FileStream s = File.Create(name + ".dwg")) drawing.ExportDWG(s);
    using (FileStream s = File.Create(name + ".pdf"))
    {
        // A drawing that has sheets publishes them; a drawing without sheets exports its single
        // view instead.
        if (drawing.Sheets.Count > 0) drawing.PublishPDF(s); else drawing.ExportPDF(s);
    }
    using (FileStream s = File.Create(name + ".svg")) drawing.ExportSVG(s);
    // The bitmap is rendered at 1600 by 1200 pixels and disposed once the PNG is saved.
    using (var bitmap = drawing.CreateBMP(1600, 1200)) SixLabors.ImageSharp.ImageExtensions.SaveAsPng(bitmap, name + ".png");
    // The script export writes text, so it is collected in memory and then saved as one file.
    StringWriter script = new StringWriter();
    drawing.ExportSCR(script);
    File.WriteAllText(name + ".scr", script.ToString());
    Console.WriteLine($"{name}: dxf, dwg, pdf, svg, png, scr");
}
// Exit code 0 means every drawing was written in all six formats.
return 0;

