/*
 * Turns a predefined circuit into a bindable view model that holds one GALDALINExerciseViewModel
 * per exercise, along with set count, rest times and an m:ss duration label. The current set,
 * exercise index, completed count and skipped-index list are exposed as properties. This class
 * only initializes them, and callers update them as the workout runs.
 */
using System.Linq;
using LORVINOR.Core;
using LORVINOR.Models;
using LORVINOR.Utilities;

namespace LORVINOR.Forms
{
	public class GALDALINWorkoutCircuitViewModel : ViewModelBase
	{
		int exerciseIndex;
		int curSet;
		SmartObservableCollection<GALDALINExerciseViewModel> exercises;
		int sets;
		string name = string.Empty;
		string duration = string.Empty;
		int circuitRestTime;
		int setRestTime;
		int exerciseComplete;
		SmartObservableCollection<int> skipedExcerciseIndexList;

		/// <summary>
		/// Read from app configuration when the field initializer runs, which happens before the
		/// constructor body.
		/// </summary>
		int elementsPerView = AppConfiguration.Current.Get(x => x.Settings.PerformWorkoutElementsPerView);

		public GALDALINWorkoutCircuitViewModel(ContentPageBase pageBase, PredefinedCircuit circuit) : base(pageBase, null) 
		{
			InitializeCircuit(circuit);
            // Created after InitializeCircuit, so the list starts empty for each new circuit view
            // model.
            SkipedExcerciseIndexList = new SmartObservableCollection<int>();
		}

		void InitializeCircuit(PredefinedCircuit circuit)
		{
			var viewModelCollection = new SmartObservableCollection<GALDALINExerciseViewModel>();

			foreach (var excercise in circuit.Excercises)
			{
				// Exercise view models keep the order of circuit.Excercises, so ExerciseIndex and
				// the skipped indexes refer to positions in that order.
				viewModelCollection.Add(new GALDALINExerciseViewModel(Page, excercise));
			}

			Name = circuit.Name;
			// Sums only the exercise lengths, so circuit and set rest times are not included in
			// this label.
			Duration = ToDisplayTime(circuit.Excercises.Sum(arg => arg.TotalSeconds));
			Exercises = viewModelCollection;
			Sets = circuit.NumberOfSets;
			CircuitRestTime = circuit.CircuitRestTime;
			SetRestTime = circuit.SetRestTime;
		}

        public SmartObservableCollection<int> SkipedExcerciseIndexList
        {
            get
            {
                return skipedExcerciseIndexList;
            }
            set
            {
                SetProperty(ref skipedExcerciseIndexList, value);
            }
        }

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				SetProperty(ref name, value);
			}
		}

		public string Duration
		{
			get
			{
				return duration;
			}
			set
			{
				SetProperty(ref duration, value);
			}
		}

		/// <summary>
		/// Read-only alias of Name, computed on each read.
		/// </summary>
		public string SectionHeader
		{
			get
			{
				return Name;
			}
		}

		public int Sets 
		{
			get 
			{
                return sets;
			}
			set 
			{
                SetProperty(ref sets, value);
			}
		}

		public int ExerciseIndex
		{
			get
			{
				return exerciseIndex;
			}
			set
			{
				SetProperty(ref exerciseIndex, value);
			}
		}

		public int ExerciseComplete
		{
			get
			{
				return exerciseComplete;
			}
			set
			{
				SetProperty(ref exerciseComplete, value);
			}
		}

		public int CurSet
		{
			get
			{
				return curSet;
			}
			set
			{
				SetProperty(ref curSet, value);
			}
		}
		
		public SmartObservableCollection<GALDALINExerciseViewModel> Exercises
		{
			get
			{
				return exercises;
			}
			set
			{
				SetProperty(ref exercises, value);
			}
		}

		public int CircuitRestTime
		{
			get
			{
				return circuitRestTime;
			}
			set
			{
				SetProperty(ref circuitRestTime, value);
			}
		}

		public int SetRestTime
		{
			get
			{
				return setRestTime;
			}
			set
			{
               SetProperty(ref setRestTime, value);
			}
		}

		public int ElementsPerView
		{
			get
			{
				return elementsPerView;
			}
			set
			{
				SetProperty(ref elementsPerView, value);
			}
		}

		static string ToDisplayTime(int timeInSeconds)
		{
			// Splits the total into whole minutes and leftover seconds, padding the seconds to two
			// digits: 95 gives "1:35" and 65 gives "1:05".
			var minutes = timeInSeconds / 60;
			var secondsLeft = timeInSeconds % 60;
			return minutes + ":" + secondsLeft.ToString("D2");
		}


	}
}
