/*
 * Keeps the state of one account's login flow and persists it through ModelPersistence, keyed by
 * the uid given to Load. Load must come first, since every persistence call is built from the held
 * uid. State reads as Login until MarkAsConnecting switches it to Connect and saves.
 * MarkAsFinished deletes the stored record and clears the in-memory values.
 */
using System;

using Peldevio.Collections;

using Utils;
using Utils.Models;

namespace Account.Models
{
    public sealed class AccountFlow : Model
    {
        private static readonly Dictionary<string, ModelPersistence.DumpType> schema = new Dictionary<string, ModelPersistence.DumpType>()
        {
            {"state", ModelPersistence.DumpType.String},
        };

        public AccountFlow() { }

        public void Load(string uid)
        {
            // Uses the base Clear so loading empties memory without deleting the stored record.
            base.Clear();
            this.uid = uid;
            this.buildPersistence().Load();
        }

        public void MarkAsConnecting()
        {
            this.state = State.Connect;
            this.save();
        }

        public void MarkAsFinished()
        {
            this.Clear();
        }

        public bool IsConnecting
        {
            get { return this.state == State.Connect; }
        }

        public override void Clear()
        {
            // Deletes before clearing so the persistence is built with the uid still held.
            this.buildPersistence().Delete();
            base.Clear();
        }

        public override string ToString()
        {
            return "<AccountFlow: " + this.state + ">";
        }

        private static class State
        {
            public const string Login = "Login";
            public const string Connect = "Connect";
        }

        private string state
        {
            // Reads as Login when no state value is held.
            get { return this.Val("state", State.Login) as string; }
            set { this["state"] = value; }
        }

        private string uid
        {
            get { return this.Val("uid", String.Empty) as string; }
            set { this["uid"] = value; }
        }

        private ModelPersistence buildPersistence()
        {
            return new ModelPersistence(this, this.uid, schema);
        }

        private void save()
        {
            this.buildPersistence().Save();
        }
    }
}
