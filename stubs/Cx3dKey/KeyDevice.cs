// Stand-in for the dongle (加密狗) Cx3dKey: a USB key device with its driver library, which the repo does not have.
// 008 GarraVia's Panel_3D.CheckCx3dKeySilent asks it whether a key for a product is plugged in. No key device is
// attached here, so it finds none for any product; it loads no native interface.
namespace Cx3dKey
{
    public static class KeyDevice
    {
        /// <summary>
        /// 1 when a key for product productId is plugged in, else 0 (here always 0: no key device)
        /// </summary>
        public static int Check(int productId)
        {
            return 0;
        }
    }
}
