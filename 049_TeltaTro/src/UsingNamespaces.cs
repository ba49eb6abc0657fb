// A namespace that the part's files name in a using directive but from which they use no type (TeltaTro.Browser.Data):
// declared empty so the directive stands.
namespace TeltaTro.Browser.Data { }
