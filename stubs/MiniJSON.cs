// Stand-in for MiniJSON: three scripts import it and call nothing from it.
namespace MiniJSON { }
