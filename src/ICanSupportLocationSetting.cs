/*
 * Declares two contracts for saving and loading a location: one handles a point alone, the other a
 * point together with a size.
 */
namespace GUILib
{
    public interface ICanSupportLocationSetting
    {
        void Save(System.Drawing.Point pt);
        System.Drawing.Point Load();
    }

    public interface ICanSupportLocationSizeSetting
    {
        void Save(System.Drawing.Point pt, System.Drawing.Size sz);
        void Load(out System.Drawing.Point pt, out System.Drawing.Size sz);
    }
}
