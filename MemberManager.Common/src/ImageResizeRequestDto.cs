using System.ComponentModel.DataAnnotations;

namespace MemberManager.Common
{
    /// <summary>
    /// Each bound must be between 1 and 3000 pixels when validated with data annotations.
    /// </summary>
    public class ImageResizeRequestDto : ImageDtoBase
    {
        public string OriginalImageFileName { get; set; }

        /// <summary>
        /// Gets or sets the desired width.
        /// </summary>
        /// <value>The desired width.</value>
        [Range(1, 3000)]
        public int MaxDesiredWidth { get; set; }

        /// <summary>
        /// Gets or sets the desired height.
        /// </summary>
        /// <value>The desired height.</value>
        [Range(1, 3000)]
        public int MaxDesiredHeight { get; set; }
    }
}
