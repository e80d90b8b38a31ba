using MagicMove.Models;
using System.Collections.Generic;

namespace MagicMove.Services
{
    /// <summary>The newest photos of the working folder, newest first.</summary>
    internal delegate void OnFileChange(List<PhotoModel> photos);

    /// <summary>Whether the phone's folder is there (paired) or gone.</summary>
    internal delegate void OnPairedChange(bool isPaired);
}
