using System;

namespace Feedback.Rect
{
    /// <summary>
    /// Represents the style of corners.
    /// </summary>
    [Flags]
    public enum RoundStyle
    {
        /// <summary>
        /// Don't round any corners.
        /// </summary>
        None = 0,
        /// <summary>
        /// Round the top left corner.
        /// </summary>
        TopLeft = 1,
        /// <summary>
        /// Round the top right corner.
        /// </summary>
        TopRight = 2,
        /// <summary>
        /// Round the bottom left corner.
        /// </summary>
        BottomLeft = 4,
        /// <summary>
        /// Round the bottom right corner.
        /// </summary>
        BottomRight = 8,
        /// <summary>
        /// Round all corners.
        /// </summary>
        All = 15
    }
}
