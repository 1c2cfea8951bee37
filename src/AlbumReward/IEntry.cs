/*
 * Declares one parameterless void action for downloading a PDF.
 */
namespace AlbumReward
{
    public interface IEntry
    {
        void DownloadPDF();
    }
}
