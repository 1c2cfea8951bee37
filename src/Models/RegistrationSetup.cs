/*
 * Describes the choices a registration form offers: countries, teams, document types and genders,
 * each an Entry holding an id and a name, plus a preselected country.
 */
using System;
using Peldevio.Collections;

namespace Models
{
	public class RegistrationSetup {

		/// <summary>
		/// All four lists are created here and their setters are private, so callers fill these
		/// instances rather than replacing them, and they are never null.
		/// </summary>
		public RegistrationSetup() {
			countries = new List<Country>();
			teams = new List<Team>();
			document_types = new List<DocumentType>();
			genders = new List<Genders>();
		}

		public sealed class Country : Entry {
		}
		public sealed class Team : Entry {
		}
		public sealed class DocumentType : Entry {
		}
		public sealed class Genders : Entry {
		}

		public List<Country> countries { get; private set; }
		public List<Team> teams { get; private set; }
		public List<DocumentType> document_types { get; private set; }
		public List<Genders> genders { get; private set; }

		/// <summary>
		/// This is a plain string and is not checked against the ids in countries.
		/// </summary>
		public String preselected_country { get; set; }

		public class Entry {
			public Entry() {}
			public String id { get; set; }
			public String name { get; set; }
		}
	}
}
