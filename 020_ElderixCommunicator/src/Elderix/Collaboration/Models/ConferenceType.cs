/*
 * Conference kinds with explicit values 0 to 20, None being the default. They are plain values,
 * not bit flags: Audio | Web gives 1 | 3 = 3, which is Web, not AudioWeb (5).
 */
namespace Elderix.Collaboration.Models
{
    public enum ConferenceType
    {
        None = 0,
        Audio = 1,
        Video = 2,
        Web = 3,
        AudioVideo = 4,
        AudioWeb = 5,
        VideoWeb = 6,
        All = 7,
        Vidyo = 8,

        // Names the other parts use.
        AudioBasic = 9,
        AudioAdHoc = 10,
        AudioAdvanced = 11,
        AudioAdvancedCollaborated = 12,
        VideoBasic = 13,
        VideoBasicCollaborated = 14,
        CollaborationBasic = 15,
        Videoconferencing = 16,
        VidyoMeeting = 17,
        WhiteboardOnly = 18,
        AppShareViewer = 19,
        AppShareViewer2 = 20,
    }
}
