/*
 * Tracks an amount plus flags for whether it came from a premium code or an entered code, as an
 * EventModel. Update overwrites both flags but adds to the amount, so repeated updates keep a
 * running total.
 */
namespace Models
{
using Peldevio.Collections;
using Utils.Models;
using Utils.Remote.Mapping;

public class PackControllerInfo : EventModel
{
    public PackControllerInfo() : base(new string[0])
    {
    }

    public int Amount
    {
        get
        {
            return (int)Val("amount", 0);
        }
        set
        {
            this["amount"] = value;
        }
    }

    public bool FromPremiumCode
    {
        get
        {
            return (bool)Val("was_premium_code", false);
        }
        set
        {
            this["was_premium_code"] = value;
        }
    }

    public bool FromEnteredCode
    {
        get
        {
            return (bool)Val("from_entered_code", false);
        }
        set
        {
            this["from_entered_code"] = value;
        }
    }

    public override void Update(Dictionary<string, object> data)
    {
        this["from_entered_code"] = Reader.Bool(data, "from_entered_code", false);
        this["was_premium_code"] = Reader.Bool(data, "was_premium_code", false);
        // Added, not assigned: Amount 2 with an incoming amount 3 becomes 5; a missing amount
        // reads as 0 and changes nothing.
        this.UpdateAmount(Reader.Int(data, "amount", 0));
    }

    public void UpdateAmount(int delta)
    {
        // A zero delta writes nothing, so the amount key is only set on a real change.
        if (delta != 0)
        {
            this["amount"] = this.Amount + delta;
        }
    }
}
}
