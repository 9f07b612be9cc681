// Stand-in for the phone platform's start: creates the real App on the console platform, prints
// its screen, and taps what is typed, a line at a time, until the input ends.
using App2;
using App2.Helpers;
using Host;
using System;
using System.IO;
using System.Threading;

Directory.CreateDirectory(Path.GetDirectoryName(Aplicativo.Banco));
Plataforma.Iniciar();
var app = new App();
while (app.MainPage == null)
    Thread.Sleep(100);

var tela = new Tela();
Console.Write(tela.Esperar());
string linha;
while ((linha = Console.ReadLine()) != null)
{
    if (!tela.Tocar(linha.Trim()))
        Console.WriteLine("(nada a tocar: " + linha.Trim() + ")");
    Console.Write(tela.Esperar());
}
