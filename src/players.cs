/*
 * Serializable card record, read from and written to JSON by JsonUtility, which matches the public
 * fields by name. Codename is the identity key for duplicate and live checks, and Overall is the
 * sort key everywhere. A Price of 0 shows as Free in the market.
 */
using System.Collections.Generic;

[System.Serializable]
public class players
{
    public string Name;
    public string FullName;
    public string Codename;
    public bool Trained;
    public string Rarity;
    public int Overall;
    public int Shooting;
    public int ShotPower;
    public int ShotAccuracy;
    public int Passing;
    public int PassSpeed;
    public int PassAccuracy;
    public int Speed;
    public int Dribbling;
    public int BallControl;
    public int Technique;
    public int Defending;
    public int GkDiving;
    public int GkHandling;
    public int GkPositioning;
    public int GkReflexes;
    public int Comfort;
    public List<string> Position;
    public string Nation;
    public string League;
    public string Club;
    public int Face;
    public int Price;
    /// <summary>
    /// Marks the cards that playerInventory.LiveUpdate refreshes from the gold pool.
    /// </summary>
    public bool Live;

    public players Clone()
    {
        // Copies every field, but Position is a list, so the clone and the original share the same
        // list object.
        return new players
        {
            Name = Name,
            FullName = FullName,
            Codename = Codename,
            Trained = Trained,
            Rarity = Rarity,
            Overall = Overall,
            Shooting = Shooting,
            ShotPower = ShotPower,
            ShotAccuracy = ShotAccuracy,
            Passing = Passing,
            PassSpeed = PassSpeed,
            PassAccuracy = PassAccuracy,
            Speed = Speed,
            Dribbling = Dribbling,
            BallControl = BallControl,
            Technique = Technique,
            Defending = Defending,
            GkDiving = GkDiving,
            GkHandling = GkHandling,
            GkPositioning = GkPositioning,
            GkReflexes = GkReflexes,
            Comfort = Comfort,
            Position = Position,
            Nation = Nation,
            League = League,
            Club = Club,
            Face = Face,
            Price = Price,
            Live = Live
        };
    }
}
