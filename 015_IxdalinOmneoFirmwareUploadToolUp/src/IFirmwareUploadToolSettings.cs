using System.Collections.ObjectModel;

namespace Ixdalin.Omneo.Interfaces
{
    /// <summary>
    /// The settings the upload engine reads (implemented by UserSettingsAccess).
    /// </summary>
    public interface IFirmwareUploadToolSettings
    {
        ReadOnlyCollection<string> PluginFolders { get; }
        ReadOnlyCollection<string> ImageFolders { get; }
        ReadOnlyCollection<string> FailsafePaths { get; }
        bool IncludeImageSubDirs { get; }
        int MaxConcurrentUploads { get; }
        bool UseSecureConnection { get; }
        string SelectedIdentity { get; }
        int NetworkInterfaceIndex { get; }
        string InstallPath { get; }
    }

    /// <summary>
    /// The settings of the GUI tool (implemented by UserGuiSettingsAccess).
    /// </summary>
    public interface IFirmwareUploadToolGuiSettings : IFirmwareUploadToolSettings
    {
    }
}
