// Stand-in for Microsoft.Expression.Media.CornerType (Blend SDK, Microsoft.Expression.Drawing.dll): the corner a LineArrow starts from.
namespace Microsoft.Expression.Media
{
    public enum CornerType
    {
        TopLeft,
        TopRight,
        BottomRight,
        BottomLeft
    }
}
