/*
 * Named token for use as a delayer key, compared by reference.
 */
namespace Peldevio.Suspending
{
  public sealed class DelayObject
  {
    private readonly string name;

    public DelayObject(string name)
    {
      this.name = name;
    }

    public override string ToString()
    {
      return name;
    }
  }
}
