// 示例程序的入口：搭好场景，从标准输入一行读一个命令，每个命令之后打印屏幕上显示的内容。
using System;
using UnityEngine;

ExampleScene.Build();
Console.WriteLine(ExampleScene.Show());
string line;
// Stops when Application.Quit clears Running (the Exit command) or standard input ends.
while (PlayerLoop.Running && (line = Console.ReadLine()) != null)
{
    ExampleScene.Command(line);
    Console.WriteLine(ExampleScene.Show());
}
