// Stand-in for WpfAnimatedGif.ImageBehavior (attached properties that animate GIF images in an Image control).
// 006 quarovia only imports it (`using static WpfAnimatedGif.ImageBehavior;`) and calls none of its members.
namespace WpfAnimatedGif
{
    public static class ImageBehavior
    {
    }
}
