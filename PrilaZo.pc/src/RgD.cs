using System;
using System.Windows.Forms;

using PrilaZo.InterfSc;

namespace PrilaZo.pc
{
	/// <summary>
	/// Registration data: the trial code, when the trial started and the first-steps choices.
	/// MainForm saves it whole with BinaryFormatter. The owner form is not saved, so a loaded
	/// RgD shows its dialogs without an owner.
	/// </summary>
	[Serializable]
	public class RgD : IRgD
	{
		[NonSerialized]
		private Form owner;
		private Version version;
		private string tryRegCode = "";
		// Ticks 0 = no trial started yet.
		private DateTime tryRegTimeUtc;
		private static readonly TimeSpan trialTime = TimeSpan.FromDays(30);
		private bool dontShowFirstSteps;
		private bool showDontShowFirstStepsChkb;

		public RgD(Form owner, Version version)
		{
			this.owner = owner;
			this.version = version;
		}

		/// <summary>
		/// No registration key algorithm exists, so no key and no stored value registers a copy.
		/// </summary>
		public bool Registered
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// The first code set starts the trial; a later code does not start it again.
		/// </summary>
		public string TryRegCode
		{
			get
			{
				return tryRegCode;
			}
			set
			{
				tryRegCode = value;
				if (tryRegTimeUtc.Ticks == 0) tryRegTimeUtc = DateTime.UtcNow;
			}
		}

		/// <summary>
		/// The local time the trial started; Ticks 0 when no trial has started.
		/// </summary>
		public DateTime LocalTryRegTime
		{
			get
			{
				if (tryRegTimeUtc.Ticks == 0) return new DateTime(0);
				return tryRegTimeUtc.ToLocalTime();
			}
		}

		public bool DontShowFirstSteps
		{
			get
			{
				return dontShowFirstSteps;
			}
			set
			{
				dontShowFirstSteps = value;
			}
		}

		public bool ShowDontShowFirstStepsChkb
		{
			get
			{
				return showDontShowFirstStepsChkb;
			}
			set
			{
				showDontShowFirstStepsChkb = value;
			}
		}

		public Version Version
		{
			get
			{
				return version;
			}
			set
			{
				version = value;
			}
		}

		/// <summary>
		/// Checks the trial of an unregistered copy. It has run out after 30 days, or when its
		/// record no longer holds: a trial code with no trial start (not set through TryRegCode),
		/// or a trial start later than now (the date was set back). Then the register dialog tells
		/// that the trial has ended, and false makes MainForm close. clearClocks and the second
		/// argument are not used.
		/// </summary>
		public bool ChP(ref bool clearClocks, bool b)
		{
			if (Registered) return true;
			if (!TrialRunOut(DateTime.UtcNow)) return true;
			ShowRegister(true, owner);
			return false;
		}

		bool TrialRunOut(DateTime utcNow)
		{
			if (tryRegTimeUtc.Ticks == 0) return tryRegCode != null && tryRegCode.Length != 0;
			return tryRegTimeUtc > utcNow || utcNow - tryRegTimeUtc > trialTime;
		}

		#region IRgD Members

		/// <summary>
		/// Returns true: a registration dialog was open.
		/// </summary>
		public bool ShowRegister(bool trialEnd, Form owner)
		{
			RegisterForm registerForm = new RegisterForm(trialEnd);
			registerForm.ShowDialog(owner);
			registerForm.Dispose();
			return true;
		}

		public void ShowAbout(Form owner)
		{
			string state;
			if (Registered) state = "Registered copy";
			else if (tryRegTimeUtc.Ticks == 0) state = "Unregistered copy";
			else state = "Unregistered copy, trial started " + LocalTryRegTime.ToShortDateString();
			MessageBox.Show(owner, "Version " + version + "\n" + state, "About");
		}

		#endregion
	}
}
