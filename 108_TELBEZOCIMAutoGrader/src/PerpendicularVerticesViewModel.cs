/*
 * Mirrors a dictionary of named vertex types as twelve boolean properties, one per checkbox, plus
 * two summary flags, CheckAll and CheckNone. The constructor copies the incoming dictionary into
 * the flags through LoadFromVertices. After that, three commands keep the summary pair consistent
 * as the user toggles flags. Toggling changes only the boolean fields, so UpdateVerticesDictionary
 * must be called to rebuild Vertices before the selection is read back. Every property setter
 * raises a change notification, even when the value has not changed.
 */
using TELBEZO.RET.AppLicensing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using StringDecryptor = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln;
using System.Runtime.CompilerServices;
namespace TELBEZO.CIM.AutoGrader
{
	public class PerpendicularVerticesViewModel : LicenseControlledViewModelBase
	{
		/// <summary>
		/// Each command is built once in the constructor and wraps one of the private handlers
		/// below.
		/// </summary>
		private ICommand _checkAllCommand;

		private ICommand _checkNoneCommand;

		private ICommand _checkChangedCommand;

		/// <summary>
		/// Source and result of the selection: it is read at construction and later replaced, not
		/// edited, by UpdateVerticesDictionary.
		/// </summary>
		private Dictionary<string, bool> _vertices;

		/// <summary>
		/// The summary flags can both be false together when the selection is mixed. Their setters
		/// only store and notify, and any cascade to the twelve flags happens in OnCheckAll and
		/// OnCheckNone.
		/// </summary>
		private bool _checkAll;

		private bool _checkNone;

		/// <summary>
		/// Each flag is paired with a fixed key in both LoadFromVertices and
		/// UpdateVerticesDictionary. Adding a type needs a field, a property, lines in both command
		/// handlers, both OnCheckChanged conditions and both key mappings.
		/// </summary>
		private bool _pointOfIntersection;

		private bool _throughPoints;

		private bool _beginofObject;

		private bool _endofObject;

		private bool _pointofCurvature;

		private bool _pointofTangency;

		private bool _pointofCompoundCurvature;

		private bool _pointofReverseCurvature;

		private bool _highPoints;

		private bool _lowPoints;

		private bool _curveMidPoints;

		private bool _lineMidPoints;

		public ICommand CheckAllCommand
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _checkAllCommand;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_checkAllCommand = value;
			}
		}

		public ICommand CheckNoneCommand
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _checkNoneCommand;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_checkNoneCommand = value;
			}
		}

		public ICommand CheckChangedCommand
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _checkChangedCommand;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_checkChangedCommand = value;
			}
		}

		/// <summary>
		/// The setter keeps the caller's reference without copying it.
		/// </summary>
		public Dictionary<string, bool> Vertices
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _vertices;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_vertices = value;
				RaisePropertyChanged(StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15176));
			}
		}

		public bool CheckAll
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _checkAll;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_checkAll = value;
				RaisePropertyChanged(StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15196));
			}
		}

		public bool CheckNone
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _checkNone;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_checkNone = value;
				RaisePropertyChanged(StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15216));
			}
		}

		public bool PointOfIntersection
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _pointOfIntersection;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_pointOfIntersection = value;
				RaisePropertyChanged(StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15238));
			}
		}

		public bool ThroughPoints
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _throughPoints;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_throughPoints = value;
				RaisePropertyChanged(StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15280));
			}
		}

		public bool BeginofObject
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _beginofObject;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_beginofObject = value;
				RaisePropertyChanged(StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15310));
			}
		}

		public bool EndofObject
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _endofObject;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_endofObject = value;
				RaisePropertyChanged(StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15340));
			}
		}

		public bool PointofCurvature
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _pointofCurvature;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_pointofCurvature = value;
				RaisePropertyChanged(StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15366));
			}
		}

		public bool PointofTangency
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _pointofTangency;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_pointofTangency = value;
				RaisePropertyChanged(StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15402));
			}
		}

		public bool PointofCompoundCurvature
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _pointofCompoundCurvature;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_pointofCompoundCurvature = value;
				RaisePropertyChanged(StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15436));
			}
		}

		public bool PointofReverseCurvature
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _pointofReverseCurvature;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_pointofReverseCurvature = value;
				RaisePropertyChanged(StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15488));
			}
		}

		public bool HighPoints
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _highPoints;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_highPoints = value;
				RaisePropertyChanged(StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15538));
			}
		}

		public bool LowPoints
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _lowPoints;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_lowPoints = value;
				RaisePropertyChanged(StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15562));
			}
		}

		public bool CurveMidPoints
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _curveMidPoints;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_curveMidPoints = value;
				RaisePropertyChanged(StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15584));
			}
		}

		public bool LineMidPoints
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _lineMidPoints;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_lineMidPoints = value;
				RaisePropertyChanged(StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15616));
			}
		}

		/// <summary>
		/// Vertices must be assigned before LoadFromVertices, which reads it. A null dictionary
		/// makes Vertices.Count throw, and nothing here catches it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PerpendicularVerticesViewModel(Dictionary<string, bool> vertices)
		{
			Vertices = vertices;
			CheckAllCommand = new RelayCommand(OnCheckAll, null);
			CheckNoneCommand = new RelayCommand(OnCheckNone, null);
			CheckChangedCommand = new RelayCommand(OnCheckChanged, null);
			LoadFromVertices();
		}

		/// <summary>
		/// Sets every flag and clears CheckNone so the two summary flags never read true together.
		/// Any exception from a setter or its listeners is shown through Common.ShowException
		/// instead of propagating.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCheckAll(object e)
		{
			try
			{
				CheckNone = false;
				PointOfIntersection = true;
				ThroughPoints = true;
				BeginofObject = true;
				EndofObject = true;
				PointofCurvature = true;
				PointofTangency = true;
				PointofCompoundCurvature = true;
				PointofReverseCurvature = true;
				HighPoints = true;
				LowPoints = true;
				CurveMidPoints = true;
				LineMidPoints = true;
			}
			catch (Exception ex)
			{
				Common.ShowException(ex, StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15646), null);
			}
		}

		/// <summary>
		/// Mirror of OnCheckAll: clears CheckAll and every flag, and CheckNone itself is not
		/// assigned here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCheckNone(object e)
		{
			try
			{
				CheckAll = false;
				PointOfIntersection = false;
				ThroughPoints = false;
				BeginofObject = false;
				EndofObject = false;
				PointofCurvature = false;
				PointofTangency = false;
				PointofCompoundCurvature = false;
				PointofReverseCurvature = false;
				HighPoints = false;
				LowPoints = false;
				CurveMidPoints = false;
				LineMidPoints = false;
			}
			catch (Exception ex)
			{
				Common.ShowException(ex, StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15686), null);
			}
		}

		/// <summary>
		/// Expects the checkbox's new state boxed as a bool in e. Null or any other type fails the
		/// cast and is reported through Common.ShowException. The individual flag is assumed to be
		/// already updated, so only the summary flags change here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCheckChanged(object e)
		{
			try
			{
				// Checking an item can complete the set but never empty it, so only CheckAll may
				// need to turn on. Example: with eleven flags true and LineMidPoints just set
				// true, the conjunction holds and CheckAll becomes true.
				if ((bool)e)
				{
					CheckNone = false;
					if (PointOfIntersection && ThroughPoints && BeginofObject && EndofObject && PointofCurvature && PointofTangency && PointofCompoundCurvature && PointofReverseCurvature && HighPoints && LowPoints && CurveMidPoints && LineMidPoints)
					{
						CheckAll = true;
					}
					return;
				}
				// Unchecking always breaks "all", so CheckAll is cleared unconditionally, and
				// CheckNone turns on only if no flag remains true. Example: if HighPoints was the
				// only true flag and was just cleared, every negation holds and CheckNone becomes
				// true.
				CheckAll = false;
				if (!PointOfIntersection && !ThroughPoints && !BeginofObject && !EndofObject && !PointofCurvature && !PointofTangency && !PointofCompoundCurvature && !PointofReverseCurvature && !HighPoints && !LowPoints && !CurveMidPoints && !LineMidPoints)
				{
					CheckNone = true;
				}
			}
			catch (Exception ex)
			{
				Common.ShowException(ex, StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15730), null);
			}
		}

		/// <summary>
		/// Values under unrecognised keys still count toward the all and none tallies but set no
		/// flag. Flags whose key is absent keep their default false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadFromVertices()
		{
			bool allChecked = true;
			bool noneChecked = true;
			// Keys and values are read by the same index, which relies on Keys and Values
			// enumerating in matching order while the dictionary is unmodified.
			for (int i = 0; i < Vertices.Count; i++)
			{
				string key = Vertices.Keys.ElementAt(i);
				bool isChecked = Vertices.Values.ElementAt(i);
				if (isChecked)
				{
					noneChecked = false;
				}
				else
				{
					allChecked = false;
				}
				// The string indices compared here must stay identical to those in
				// UpdateVerticesDictionary, or a round trip will lose that flag.
				if (key == StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6506))
				{
					PointOfIntersection = isChecked;
				}
				else if (key == StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6552))
				{
					ThroughPoints = isChecked;
				}
				else if (key == StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6584))
				{
					BeginofObject = isChecked;
				}
				else if (key == StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6618))
				{
					EndofObject = isChecked;
				}
				else if (key == StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6648))
				{
					PointofCurvature = isChecked;
				}
				else if (key == StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6688))
				{
					PointofTangency = isChecked;
				}
				else if (key == StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6726))
				{
					PointofCompoundCurvature = isChecked;
				}
				else if (key == StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6784))
				{
					PointofReverseCurvature = isChecked;
				}
				else if (key == StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6840))
				{
					HighPoints = isChecked;
				}
				else if (key == StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6866))
				{
					LowPoints = isChecked;
				}
				else if (key == StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6890))
				{
					CurveMidPoints = isChecked;
				}
				else if (key == StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6926))
				{
					LineMidPoints = isChecked;
				}
			}
			// allChecked is tested first, so an empty dictionary, where both tallies stay true,
			// yields CheckAll true. A mix such as one true and one false value sets neither flag,
			// and both keep their prior values.
			if (allChecked)
			{
				CheckAll = true;
			}
			else if (noneChecked)
			{
				CheckNone = true;
			}
		}

		/// <summary>
		/// Builds a new twelve-entry dictionary from the current flags and assigns it through the
		/// Vertices setter, which notifies. Keys in the earlier dictionary that are not among these
		/// twelve are dropped.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateVerticesDictionary()
		{
			Vertices = new Dictionary<string, bool>
			{
				{
					StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6506),
					PointOfIntersection
				},
				{
					StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6552),
					ThroughPoints
				},
				{
					StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6584),
					BeginofObject
				},
				{
					StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6618),
					EndofObject
				},
				{
					StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6648),
					PointofCurvature
				},
				{
					StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6688),
					PointofTangency
				},
				{
					StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6726),
					PointofCompoundCurvature
				},
				{
					StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6784),
					PointofReverseCurvature
				},
				{
					StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6840),
					HighPoints
				},
				{
					StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6866),
					LowPoints
				},
				{
					StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6890),
					CurveMidPoints
				},
				{
					StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6926),
					LineMidPoints
				}
			};
		}
	}
}
