using Peldevio.Collections;
using Utils.Models;

namespace Account.Models
{
    /// <summary>
    /// The access token of the last login, kept on the device for the next start.
    /// </summary>
    public sealed class RememberMe : Model
    {
        private static readonly Dictionary<string, ModelPersistence.DumpType> schema = new Dictionary<string, ModelPersistence.DumpType>()
        {
            {"access_token", ModelPersistence.DumpType.String},
        };

        private readonly ModelPersistence persistence;

        public RememberMe()
        {
            persistence = new ModelPersistence(this, "remember_me", schema);
            persistence.Load();
        }

        public string access_token
        {
            get { return Val("access_token", null) as string; }
            set
            {
                this["access_token"] = value;
                persistence.Save();
            }
        }
    }
}
