// Stand-in for Microsoft.Expression.Media.ArrowType (Blend SDK, Microsoft.Expression.Drawing.dll): the head drawn at a LineArrow's end.
namespace Microsoft.Expression.Media
{
    public enum ArrowType
    {
        NoArrow,
        StealthArrow,
        OpenArrow
    }
}
