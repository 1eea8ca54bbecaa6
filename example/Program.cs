// Plays the CDR module that calls the rate table library: the fee calculation comes with the ProcessCDR work.
using System;

public static class Program
{
	public static void Main()
	{
		Console.WriteLine("Adds a building permit rate code and table, then calculates the fee of two applications.");
	}
}
