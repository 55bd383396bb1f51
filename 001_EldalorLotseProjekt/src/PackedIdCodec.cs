/*
 * Packs four numbers into one uint by shifting and adding, and reads fields back out of it.
 */
using BelviVel;

/// <summary>
/// Provides methods for the creation of UID.
/// </summary>
internal sealed class PackedIdCodec
{
    internal static uint Pack(uint reihe, uint raum, uint objekt, uint anlagenAnzeigetyp)
    {
        uint uiUID = 0;
        uiUID = reihe;
        uiUID = (uiUID << 4) + raum;
        uiUID = (uiUID << 5) + objekt;
        uiUID = (uiUID << 16) + anlagenAnzeigetyp;


        return uiUID;
    }

    /// <summary>
    /// Example: Pack(1,2,3,4) gives 37945348, which unpacks to iiIDOrt 4 and cVP "3.2.1". A UID of
    /// 0 returns null and 0.
    /// </summary>
    internal static void Unpack(uint UID, out string cVP, out uint iiIDOrt)
    {
        cVP = null;
        iiIDOrt = 0;
        if (UID == 0)
        {
            return;
        }
        uint iiIDRaum = 0;
        uint iiIDObjekt = 0;
        uint iiAnzeigeTyp = 0;

        iiIDOrt = UID & 0xFFFF;
        UID >>= 16;

        iiAnzeigeTyp = UID & 0x1F;
        UID >>= 5;

        iiIDObjekt = UID & 0xF;
        UID >>= 4;

        iiIDRaum = UID & 0x7F;

        cVP = iiAnzeigeTyp + "." + iiIDObjekt + "." + iiIDRaum;
    }
}
