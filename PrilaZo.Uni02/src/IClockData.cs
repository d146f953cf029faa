/*
 * Read-only view of a clock's width, height and horizontal and vertical spacing.
 */
namespace PrilaZo.Uni02 {
    public interface IClockData {
      float  ClockWidth { get; }
      float  ClockHeight { get; }
      float DistanceX { get; }
      float DistanceY { get; }
    }
}
