/*
 * Stand-in for housedll.dll, the native Windows CAD floor-plan reader that
 * ScenseBase.ReadOldFile.Read_AutoHouse calls (HouseData). The real library is
 * not available, so this one reads no house: it leaves the result text empty
 * and returns false, and Read_AutoHouse ends on its no-data path.
 *
 * Build (Linux/Mono): sh build.sh <folder of ScenseBase.dll>, which makes
 * libhousedll.dll.so, the file Mono loads for DllImport("housedll.dll").
 */
int HouseData(const char *path, float scal, char *retVal)
{
    (void)path;
    (void)scal;
    if (retVal)
    {
        retVal[0] = '\0';
    }
    return 0;
}
