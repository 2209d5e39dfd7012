/*
 * Adds raised-bottom-rail drawing commands to a shared list, chosen by view: a horizontal line in
 * the front elevation, an insert stretched vertically to the rail height in cross sections A and
 * C, and in details A and C that insert plus a vertical dimension. Nothing is added when
 * RaisedBottomRail is not positive or the view is another one.
 */
using Newtonsoft.Json;
using Telderel.CAD.Drafting;
using Telderel.CAD.Cabinet;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Dimscale = Telderel.CAD.Drafting.SystemVariables.Dimscale;
namespace Telderel.CAD.Model;
public partial class TubularFrameGridPanel
{
	private void DrawRaisedBottomRail(List<Command> commands, Views views, double[] data)
	{
		// Only the front elevation reads the two x values; every case reads data[2].
		double leftX = data[0];
		double rightX = data[1];
		double baseY = data[2];
		string name = string.Empty;
		switch (views)
		{
		case Views.FrontElevation:
			if (RaisedBottomRail > 0)
			{
				// Example: baseY 0 and RaisedBottomRail 80 give a line at y 80.
				commands.Add(new Pline
				{
					Flags = 0,
					Vertices = new List<Vertex>
					{
						new Vertex
						{
							X = leftX,
							Y = baseY + (double)RaisedBottomRail,
							Bulge = 0.0
						},
						new Vertex
						{
							X = rightX,
							Y = baseY + (double)RaisedBottomRail,
							Bulge = 0.0
						}
					}
				});
			}
			break;
		case Views.CrossSectionAA:
		case Views.CrossSectionCC:
			if (RaisedBottomRail > 0)
			{
				// GlassThickness is truncated, so 8.9 yields 8MM in the name.
				name = string.Format(_prefix + "-VS-SOCKELERHOHUNG-{0}MM", (int)GlassThickness);
				commands.Add(new Drafting.Insert
				{
					Name = name,
					Position = new XY { X = 0.0, Y = baseY },
					Rotation = 0.0,
					ScaleX = 1.0,
					ScaleY = (double)RaisedBottomRail
				});
			}
			break;
		case Views.DetailA:
		case Views.DetailC:
			if (RaisedBottomRail > 0)
			{
				name = string.Format(_prefix + "-VS-SOCKELERHOHUNG-{0}MM", (int)GlassThickness);
				commands.Add(new Drafting.Insert
				{
					Name = name,
					Position = new XY { X = 0.0, Y = baseY },
					Rotation = 0.0,
					ScaleX = 1.0,
					ScaleY = (double)RaisedBottomRail
				});
				// Dimension scale is 10 for this dimension only, then set to 20.
				commands.Add(new Dimscale
				{
					Scale = 10.0
				});
				commands.Add(new Dimvertical
				{
					StartPoint = new XY { X = 0.0, Y = baseY },
					EndPoint = new XY { X = 0.0, Y = baseY + (double)RaisedBottomRail },
					Location = new XY { X = 200.0, Y = baseY },
					TextOverride = "<>"
				});
				commands.Add(new Dimscale
				{
					Scale = 20.0
				});
			}
			break;
		default:
			return;
		}
	}
}
