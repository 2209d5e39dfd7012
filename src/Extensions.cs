/*
 * Extension methods that apply a model's current drawing state to entities. They transform an
 * entity by a UCS, copy the header's current colour, layer, linetype and dimension settings onto
 * it, and pick the entity collection and UCS of the space being shown. CurrentSpace and
 * CurrentUserCoordinateSystem test the same header flag, so they always agree on the space.
 */
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Math;
using WW.Cad.Drawing;
using WW.Cad.Model;
using WW.Drawing;

namespace Telderel.CAD
{
    public static class Extensions
    {
        public static void TransformBy(
            this DxfEntity entity,
            DxfUcs ucs)
        {
            Vector3D xAxis = ucs.XAxis;
            Vector3D yAxis = ucs.YAxis;
            // Z is computed as the cross product of X and Y, not read from the UCS, so it is
            // perpendicular to both and right-handed; X=(1,0,0) and Y=(0,1,0) give Z=(0,0,1).
            Vector3D zAxis = Vector3D.CrossProduct(xAxis, yAxis);
            Matrix4D m = Transformation4D.GetCoordSystem(xAxis, yAxis, zAxis, ucs.Origin);
            // With this flag, attributes attached to a block insert move together with the insert.
            TransformConfig tc = new() { TreatAttributesAsPartOfInsert = true };
            entity.TransformMe(tc, m);
        }

        /// <summary>
        /// Overwrites the entity's colour, layer, linetype and linetype scale with the header's
        /// current values.
        /// </summary>
        public static void SetDatabaseDefaults(this DxfEntity entity, DxfModel model)
        {
            DxfHeader header = model.Header;
            entity.Color = EntityColor.CreateFrom(header.CurrentEntityColor);
            entity.Layer = header.CurrentLayer;
            entity.LineType = header.CurrentEntityLineType;
            entity.LineTypeScale = header.CurrentEntityLinetypeScale;
        }

        /// <summary>
        /// Sets the same four values, then checks thirteen dimension style values from the header's
        /// overrides and writes each one as an override on this dimension only where it differs
        /// from the dimension's own style. For example, a style TextHeight of 2.5 with a header
        /// value of 3.5 gives an override of 3.5. If both are 2.5, nothing is written.
        /// </summary>
        public static void SetDatabaseDefaults(this DxfDimension dimension, DxfModel model)
        {
            DxfHeader header = model.Header;
            dimension.Color = EntityColor.CreateFrom(header.CurrentEntityColor);
            dimension.Layer = header.CurrentLayer;
            dimension.LineType = header.CurrentEntityLineType;
            dimension.LineTypeScale = header.CurrentEntityLinetypeScale;
            var h = header.DimensionStyleOverrides;
            // Every comparison below reads this style, so it must be set before the call.
            var dimStyle = dimension.DimensionStyle;
            if (dimStyle.TextHeight != h.TextHeight)
            {
                dimension.DimensionStyleOverrides.TextHeight = h.TextHeight;
            }
            if (dimStyle.ScaleFactor != h.ScaleFactor)
            {
                dimension.DimensionStyleOverrides.ScaleFactor = h.ScaleFactor;

            }
            if (dimStyle.ArrowSize != h.ArrowSize)
            {
                dimension.DimensionStyleOverrides.ArrowSize = h.ArrowSize;

            }
            if (dimStyle.TickSize != h.TickSize)
            {
                dimension.DimensionStyleOverrides.TickSize = h.TickSize;

            }
            if (dimStyle.TextInsideExtensions != h.TextInsideExtensions)
            {
                dimension.DimensionStyleOverrides.TextInsideExtensions = h.TextInsideExtensions;

            }
            if (dimStyle.DimensionLineExtension != h.DimensionLineExtension)
            {
                dimension.DimensionStyleOverrides.DimensionLineExtension = h.DimensionLineExtension;

            }
            if (dimStyle.Rounding != h.Rounding)
            {
                dimension.DimensionStyleOverrides.Rounding = h.Rounding;

            }
            if (dimStyle.ZeroHandling != h.ZeroHandling)
            {
                dimension.DimensionStyleOverrides.ZeroHandling = h.ZeroHandling;

            }
            if (dimStyle.GenerateTolerances != h.GenerateTolerances)
            {
                dimension.DimensionStyleOverrides.GenerateTolerances = h.GenerateTolerances;

            }
            if (dimStyle.ToleranceDecimalPlaces != h.ToleranceDecimalPlaces)
            {
                dimension.DimensionStyleOverrides.ToleranceDecimalPlaces = h.ToleranceDecimalPlaces;

            }
            if (dimStyle.ToleranceScaleFactor != h.ToleranceScaleFactor)
            {
                dimension.DimensionStyleOverrides.ToleranceScaleFactor = h.ToleranceScaleFactor;

            }
            if (dimStyle.MinusTolerance != h.MinusTolerance)
            {
                dimension.DimensionStyleOverrides.MinusTolerance = h.MinusTolerance;

            }
            if (dimStyle.PlusTolerance != h.PlusTolerance)
            {
                dimension.DimensionStyleOverrides.PlusTolerance = h.PlusTolerance;

            }
        }

        /// <summary>
        /// When model space is not shown, this returns the active layout's entities, otherwise the
        /// model layout's. The ! operator assumes the chosen layout exists, so a missing one throws
        /// a NullReferenceException here.
        /// </summary>
        public static DxfEntityCollection CurrentSpace(this DxfModel model)
        {
            if (model.Header.ShowModelSpace == false)
            {
                return model.ActiveLayout!.Entities;
            }
            else
            {
                return model.ModelLayout!.Entities;
            }
        }

        /// <summary>
        /// Paper space uses the active layout's UCS and model space uses the header's UCS, matching
        /// the collection CurrentSpace returns.
        /// </summary>
        public static DxfUcs CurrentUserCoordinateSystem(this DxfModel model)
        {
            if (model.Header.ShowModelSpace == false)
            {
                return model.ActiveLayout!.Ucs;
            }
            else
            {
                return model.Header.Ucs;
            }
        }
    }
}
