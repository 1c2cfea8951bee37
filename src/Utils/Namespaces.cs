// Namespaces that files import but from which they use nothing; declared so the imports resolve.
namespace Utils.Screens { }
namespace Utils.Extensions { }
namespace UiSignals { }
namespace Utils.Views { }
namespace Services.Invitations.Models { }
