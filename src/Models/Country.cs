/*
 * Plain holder pairing a country Uid with its Label; the two-argument constructor sets both.
 */
namespace Models
{
public class Country
{
    public Country()
    {
    }

    public Country(string Uid, string Label) : this()
    {
        this.Uid = Uid;
        this.Label = Label;
    }

    public string Uid { get; set; }

    public string Label { get; set; }
}
}
