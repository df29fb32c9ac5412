// Namespaces that the game's files import but from which they use nothing.
namespace Belritia.AudioManagement { }
namespace Belritia.UserData { }
namespace Belritia.Cameras { }
