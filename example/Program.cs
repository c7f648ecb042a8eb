// The start: plays the Unity player's part and no more. It builds the driving level or the garage in code, as
// their scenes hold them, then reads typed lines, runs one frame after each and prints what the screen shows.
using System;
using System.Linq;

// "--screen WxH" defaults to 1280x720. A value without digits on both sides of the 'x' throws at
// int.Parse below.
var size = (args.SkipWhile(a => a != "--screen").Skip(1).FirstOrDefault() ?? "1280x720").Split('x');
// The city is the first all-digit argument after the scene name, or 1 if there is none.
var city = args.Skip(1).Where(a => a.All(char.IsDigit)).Select(int.Parse).DefaultIfEmpty(1).First();
var scene = args.FirstOrDefault() == "garage" ? Scene.Garage(int.Parse(size[0]), int.Parse(size[1]))
    : args.FirstOrDefault() == "level" ? Scene.Level(city, args.Contains("--touch"), int.Parse(size[0]), int.Parse(size[1]))
    : null;
if (scene == null) {
    Console.Error.WriteLine("usage: example level [city] [--touch] [--screen WxH] | example garage [--screen WxH]");
    // Exit code 2 marks a usage error.
    return 2;
}
Console.WriteLine(scene.Status());
for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(scene.Do(line));
return 0;
