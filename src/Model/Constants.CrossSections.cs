using Telderel.CAD.Drafting;
using Telderel.CAD.Model.Parts;

namespace Telderel.CAD.Model
{
	public static partial class Constants
	{
		#region Cross sections ******************
		/// <summary>
		/// Fills both cross-section tables under every key the drawing code builds. The profile
		/// geometry is each section's plain outline at the size its callers imply, not the real
		/// sheet-metal contour.
		/// </summary>
		static Constants()
		{
			// Iso sections, "{variant}-VS-{motif}-{height}" as the side, sectional and hinged garage
			// doors build them: x = 0 is the outside face, x = thickness the inside face (Iso70 is
			// drawn 67 thick), y runs 0..height. Outside and Inside meet at mid-thickness at both
			// ends, so together they close the outline; both run from top to bottom.
			_isoCrossSections = new IsoCrossSectionCollection();
			foreach ((string variant, double thickness) in new[] { ("DE-ISO20", 20.0), ("DE-ISO45", 45.0), ("DE-ISO70", 67.0) })
			{
				foreach (string motif in new[] { "SICKE", "GROßSICKE", "GROßLAMELLE" })
				{
					foreach (int height in new[] { 325, 350, 375, 400, 425, 450, 500, 525 })
					{
						_isoCrossSections.Add(new IsoCrossSection
						{
							Name = $"{variant}-VS-{motif}-{height}",
							Height = height,
							Outside = Vertices(thickness * 0.5, height, 0, height, 0, 0, thickness * 0.5, 0),
							Inside = Vertices(thickness * 0.5, height, thickness, height, thickness, 0, thickness * 0.5, 0)
						});
					}
				}
			}

			// Steel frame head/sill profiles (SteelDoorFrame.Drawing.cs): the front leg at the rabbet depth
			// (12.5 Dickfalz/PRE, 12 Stumpf/PLA), the profile from -offsetHeader to offsetProfile -
			// offsetHeader, where the joint lines start. Eckzarge and BlockzargeTyp3 have a fixed
			// width (82 or 95); every other frame is drawn for a throat of 100 and its throat side
			// (x <= -50) is moved to the -ThroatWidth that DrawHeader and DrawSill pass, so it ends
			// at the front leg minus GetFrameWidth().
			_steelCrossSections = new SteelCrossSectionCollection();
			foreach ((string name, double bottom, double top, double width) in new (string, double, double, double)[]
			{
				("PRE-VS-EZG", -42, 39, 82), ("PRE-VS-2140B", -45, 39, 0), ("PRE-VS-UZG", -42, 39, 0), ("PRE-VS-GEZ", -42, 39, 0),
				("PRE-VS-EGZ", -42, 39, 0), ("PRE-VS-BLZT1", -42, 39, 0), ("PRE-VS-BLZT2", -42, 89, 0), ("PRE-VS-BLZT3", -42, 55, 82),
				("PRE-VS-BLZT5", -42, 39, 0), ("PRE-VS-BLZT6", -42, 39, 0),
				("PLA-VS-EZG", -26, 39, 95), ("PLA-VS-2240B", -29, 39, 0), ("PLA-VS-UZG", -26, 39, 0), ("PLA-VS-GEZ", -26, 39, 0),
				("PLA-VS-EGZ", -26, 39, 0), ("PLA-VS-BLZT1", -26, 39, 0), ("PLA-VS-BLZT2", -26, 49, 0), ("PLA-VS-BLZT5", -26, 39, 0),
				("PLA-VS-BLZT6", -26, 39, 0),
			})
			{
				double front = name.StartsWith("PRE") ? 12.5 : 12.0;
				double back = width > 0 ? front - width : -front - 100;
				// The two-part frame's push-side top is raised by FaceWidthPushSide - 60 in
				// GetCommands; drawn at 74 it meets the front top at the default face width of 25.
				double backTop = name == "PRE-VS-2140B" ? 74 : top;
				_steelCrossSections.Add(new SteelCrossSection
				{
					Name = "DE-" + name,
					StretchBeyondX = width > 0 ? 0 : -50,
					DeltaX = width > 0 ? 0 : -100,
					Plines = new[] { Vertices(front, bottom, front, top, back, backTop, back, bottom, front, bottom) }
				});
			}
			// Jamb profiles of the two-part Dickfalz frame for section B-B: the head profile mirrored
			// across y = -x, so the throat runs to +y (drawn for 100, moved beyond y >= 50 to
			// stretchtoy = ThroatWidth) and the push-side face to -x (stretchtox = FaceWidthPushSide).
			foreach (string name in new[] { "DE-PRE-HS-2140B", "DE-PRE-HS-2140B-SCH", "DE-PRE-HS-2140B-AN" })
			{
				_steelCrossSections.Add(new SteelCrossSection
				{
					Name = name,
					StretchBeyondY = 50,
					DeltaY = 100,
					Plines = new[] { Vertices(45, -12.5, -39, -12.5, -74, 112.5, 45, 112.5, 45, -12.5) }
				});
			}
			// Door leaf sections for B-B: drawn 1000 wide about x = 0; both edges move to
			// +-stretchtox, so the caller passes half the leaf width. The faces lie where the vent
			// draws them (SteelDoorPanelingVent): -34..34 Dickfalz, -14..54 Stumpf.
			foreach (string edge in new[] { "PRE", "PLA" })
			{
				double face = edge == "PRE" ? -34 : -14;
				foreach (string leaf in new[] { "AKTIV", "PASSIV" })
				{
					_steelCrossSections.Add(new SteelCrossSection
					{
						Name = $"DE-{edge}-HS-TUR-{leaf}",
						StretchBeyondX = 250,
						DeltaX = 500,
						Plines = new[] { Vertices(-500, face, 500, face, 500, face + 68, -500, face + 68, -500, face) }
					});
				}
			}
		}

		/// <summary>
		/// Turns x, y pairs into vertices.
		/// </summary>
		private static List<Vertex> Vertices(params double[] xy)
		{
			List<Vertex> vertices = new List<Vertex>();
			for (int index = 0; index < xy.Length; index += 2)
			{
				vertices.Add(new Vertex { X = xy[index], Y = xy[index + 1] });
			}
			return vertices;
		}
		#endregion
	}
}
