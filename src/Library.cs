using UnityEngine;

public static class Library {
	//Function to return a correct ramdom integer with one probability distribution array.
	public static int RandomProbability(int[] probabilityDistribution){
		int size = probabilityDistribution.Length; //Return how many elements do the array have.
		// Integer Random.Range excludes its upper bound, so the draw is 1 to 100.
		int random = Random.Range(1,101); //Now is usual random to get a random number between 1 and 100.
		int min = 0; //This minimum number is the least limit.
		
		for(int i = 0; i < size; i++){
			// Weights {30,50,20}: a draw of 45 falls in (30,80] and returns 2. Results are
			// one-based.
			if(random > min && random <= (min + probabilityDistribution[i]))
				return (i+1);

			min += probabilityDistribution[i];
		} 
		
		// Reached only when the weights sum to less than the draw.
		return 0;
	}

	//Function to format numbers.
	public static string FormatNumber(int number){
		string SSource = number.ToString();
		string SResult = string.Empty;

		// Takes three digits at a time from the right, so 1234567 becomes 1,234,567.
		while (SSource.Length > 3) {
			string SPart = SSource.Substring (SSource.Length - 3, 3);
			SSource = SSource.Substring (0, SSource.Length - 3);
			SResult = "," + SPart + SResult;
		}	
		
		if (SSource.Length > 0) {
			SResult = SSource + SResult;
		}
		
		return SResult;
	}
}
