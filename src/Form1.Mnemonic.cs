/*
 * Converts the ladder grid held in Grid_State, Grid_Name and the Grid_Comp arrays into text
 * instructions (LOAD, AND, OR, NOT, PUSH, POP, OR LOAD, AND LOAD, OUT, SET, RESET, CALL, PE, NE),
 * written line by line to Mnemonic.txt in the startup folder. MakeMnemonic walks the grid row by
 * row, left to right. When a cell carries a vertical link ("yLine"), it calls the geometry helpers
 * IsRD, IsRDReturn, IsRUReturn, IsDnLine, IsMPushPop and BranchCk. These read the grid and append
 * cell coordinates to lists that MakeMnemonic owns. Those lists act as pending work: when the walk
 * later reaches a queued cell, it writes the matching stack or block instruction, or jumps back to
 * a queued row. Time2ms turns a duration with an MS, S, M or H suffix into a count of 10 ms units.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TelvaRia
{
	public partial class Form1 : MetroFramework.Forms.MetroForm
	{
		/// <summary>
		/// Returns 1 once the whole grid is written, and 0 after an error box (an exception, or a
		/// lower OR branch with no contact). Rows are revisited out of order: to continue
		/// elsewhere, the walk sets r to the target row minus one and breaks the column loop, so
		/// the outer r++ lands on the target, and IsCkRow tells that row which column to resume
		/// from.
		/// </summary>
		private int MakeMnemonic()
		{
			// Declared outside the try so that finally can close it after an early return or an
			// exception.
			StreamWriter BinFl = null;
			try
			{
				// FileMode.Create truncates earlier output, so a run that stops early leaves only
				// the lines written before it stopped.
				BinFl	= new StreamWriter(new FileStream(Application.StartupPath + @"\Mnemonic.txt", FileMode.Create));
				// The lists are paired: entry n of each Y list goes with entry n of the matching X
				// list, and every Add and RemoveAt below keeps the two in step. Branch entries are
				// rows to jump back to, taken last-in first-out.
				List<int>	 BranchY 	= new List<int>();
				List<int>	 BranchX 	= new List<int>();
				// Cells where PUSH or POP must be written, filled by BranchCk and IsMPushPop; POP
				// entries are also taken from index 0 when a segment ends with nothing left to
				// resume.
				List<int>	 PushY		= new List<int>();
				List<int>	 PushX		= new List<int>();
				List<int>	 PopY		= new List<int>();
				List<int>	 PopX		= new List<int>();
				// OrLoad cells get OR LOAD after their own instruction, and PopPushPop cells get a
				// single AND LOAD; PopPushPopPop and AndLoad cells are handled only while a lower
				// branch climbs back up its vertical.
				List<int>	 OrLoadY		= new List<int>();
				List<int>	 OrLoadX		= new List<int>();
				List<int>	 PopPushPopY		= new List<int>();
				List<int>	 PopPushPopX		= new List<int>();
				List<int>	 PopPushPopPopY		= new List<int>();
				List<int>	 PopPushPopPopX		= new List<int>();
				List<int>	 AndLoadY		= new List<int>();
				List<int>	 AndLoadX		= new List<int>();
				// IsCk marks cells already visited; IsCkRow holds, per row, the next column to
				// read, with 0 meaning the row has not been started. Both have spare rows so the
				// look at row r + 1 stays in range when r equals Grid_End.
				bool[,] IsCk = new bool[Grid_End + 2, Grid_x_Max + 2];
				int[] IsCkRow = new int[Grid_End + 2];
				// IsOR means the next contact is ORed in singly; IsORB means the lower branch
				// holds two or more contacts and must be closed with OR LOAD.
				bool IsOR = false;		
				bool IsORB = false;
				// Passed unchanged to MnemonicFunc; nothing in this method changes it from zero.
				int nFnOrder = 0;
				// Counts LOADs in the current rung and is passed to IsLoad; at zero, IsLoad picks
				// LOAD for any cell whose state has no "Not".
				int nLoad = 0;
				//LOAD가 된후 병렬요소가 있는지 체크-
				bool IsAnd = false;
				// Set when the walk resumes at a branch row or after a POP, so the first contact
				// there is written with AND, not LOAD; the next written element clears both.
				bool IsPushPop2Load = false;
				bool IsPopPushLoad = false;
				for(int r = 0; r <= Grid_End; r++)
				{
					int nEnd	= 0;
					bool IsLoop = false;
					// Starts at the column where the row was left, so a row entered again after a
					// jump does not repeat cells.
					for(int c = IsCkRow[r]; c < Grid_x_Count; c++)
					{
						IsCkRow[r] = c + 1;
						IsCk[r, c] = true;
						// A segment ends at an empty cell, or at the cell just right of an output
						// (Coil, Set or Reset) that this walk has already visited.
						if((Grid_State[r, c] == "") || ((c > 0) && IsCk[r, c - 1] && ((Grid_State[r, c - 1] == "Coil") || (Grid_State[r, c - 1] == "Set") || (Grid_State[r, c - 1] == "Reset"))))
						{
							// With no branch pending and no vertical link earlier in the row, this
							// is the end of a rung: a blank line separates rungs in the file and
							// nLoad restarts. A row that ends at column 0 is empty and writes
							// nothing.
							if(BranchY.Count == 0)
							{
								bool IsFn = false;
								for(int k = 0; k < c; k++)
								{
									if(Grid_State[r, k].Contains("yLine"))
									{
										IsFn = true;
										break;
									}
								}
								if((c != 0) && !IsFn)
								{
									BinFl.WriteLine("");
									nLoad = 0;
								}
							}
							// If the next row has not been started, the most recent branch is
							// resumed first; if there is none, the oldest queued POP is released
							// and the walk continues from its row.
							if(IsCkRow[r + 1] == 0)
							{
								if(BranchY.Count > 0)
								{
									// r is set one below the target because the for loop adds one
									// after the break.
									r = BranchY[BranchY.Count - 1] - 1;
									IsCkRow[BranchY[BranchY.Count - 1]] = BranchX[BranchX.Count - 1];
									BranchY.RemoveAt(BranchY.Count - 1);
									BranchX.RemoveAt(BranchX.Count - 1);
									IsPushPop2Load = true;
								}
								else if(PopY.Count > 0)
								{
									r = PopY[0] - 1;
									IsCkRow[PopY[0]] = PopX[0];
									PopY.RemoveAt(0);
									PopX.RemoveAt(0);
									BinFl.WriteLine("POP");	//[POP] 명령 OUT
									IsPopPushLoad = true;
								}
								else
								{
									nLoad = 0;
								}
							}
							else
							{
								// The next row was already entered, so the walk jumps back to a
								// branch only when no vertical to the left still has an unvisited
								// cell below it.
								if(!IsDnLine(r, c, IsCk))
								{
									if(BranchY.Count > 0)
									{
										r = BranchY[BranchY.Count - 1] - 1;
										IsCkRow[BranchY[BranchY.Count - 1]] = BranchX[BranchX.Count - 1];
										BranchY.RemoveAt(BranchY.Count - 1);
										BranchX.RemoveAt(BranchX.Count - 1);
										IsPushPop2Load = true;
									}
								}
							}
							// Leaves the column loop; r, possibly changed above, then advances
							// with the row loop.
							break;
						}
						//POP후 LOAD로 시작하는것을 체크-
						for(int i = 0; i < PopY.Count; i++)
						{
							if((r == PopY[i]) && (c == PopX[i]))
							{
								if(IsOR || IsORB)
									BinFl.WriteLine("LOAD TRUE");
								BinFl.WriteLine("POP");	//[POP] 명령 OUT
								IsPopPushLoad = true;
								PopY.RemoveAt(i);
								PopX.RemoveAt(i);
								nLoad = 1;
							}
						}
						//PUSH후 LOAD로 시작하는것을 체크-
						for(int i = 0; i < PushY.Count; i++)
						{
							if((r == PushY[i]) && (c == PushX[i]))
							{
								BinFl.WriteLine("PUSH");	//[PUSH] 명령 OUT
								PushY.RemoveAt(i);
								PushX.RemoveAt(i);
							}
						}
						//LINE이 함수이면-
						if(Grid_State[r, c] == "Coil")
						{
							BinFl.WriteLine("OUT " + Grid_Name[r, c].ToUpper());	//[OUT] 명령 OUT
							IsPopPushLoad = false;
							IsPushPop2Load = false;
							IsOR = false; 
							IsAnd = false;
						}
						else if(Grid_State[r, c] == "Set")
						{
							BinFl.WriteLine("SET " + Grid_Name[r, c].ToUpper());	//[SET] 명령 OUT
							IsPopPushLoad = false;
							IsPushPop2Load = false;
							IsOR = false; 
							IsAnd = false;
						}
						else if(Grid_State[r, c] == "Reset")
						{
							BinFl.WriteLine("RESET " + Grid_Name[r, c].ToUpper());	//[RESET] 명령 OUT
							IsPopPushLoad = false;
							IsPushPop2Load = false;
							IsOR = false; 
							IsAnd = false;
						}
						else
						{
							// xLine and FnLine cells are plain wires and write nothing, but they
							// still take part in the queue checks further down.
							if(!Grid_State[r, c].StartsWith("xLine") && !Grid_State[r, c].StartsWith("FnLine"))
							{
								string tempmnemo = "";
								//우측도달
								if(IsOR)
								{
									nEnd++;
									tempmnemo = "OR ";
								}
								else
								{
									if((IsLoad(r, c, nLoad) == 1) && !IsPopPushLoad && !IsPushPop2Load && !IsAnd)
									{
										// Bracketed cells and comparison cells write their own
										// instruction line without the prefix, so LOAD TRUE opens
										// the path they act on.
										if(Grid_State[r, c].StartsWith("[") || (Grid_Comp[r, c] != ""))
											BinFl.WriteLine("LOAD TRUE");	//[LOAD] 명령 OUT
										tempmnemo = "LOAD ";
										nLoad++;
										nEnd = 0;
									}
									else
									{
										nEnd++;
										tempmnemo = "AND ";
									}
								}
								IsPopPushLoad = false;
								IsPushPop2Load = false;
								IsOR = false; 
								IsAnd = false;
								// A comparison cell is written as its operator followed by both
								// operands; with Grid_Comp "X", Grid_Comp1 "A" and Grid_Comp2 "B"
								// the line is "X A,B".
								if(Grid_Comp[r, c] != "")
								{
									BinFl.WriteLine(Grid_Comp[r, c] + " " + Grid_Comp1[r, c] + "," + Grid_Comp2[r, c]);
								}
								else
								{
									if((Grid_State[r, c] == "NO") || (Grid_State[r, c] == "NOyLine"))
									{
										// Names made of T, C, BT, BC, DT or DC followed only by a
										// number get "#". For example, "t5" as a LOAD gives "LOAD
										// #T5", while "TX" gives "LOAD TX" because "X" does not
										// parse.
										int Result;
										if((Grid_Name[r, c].ToUpper().StartsWith("T") || Grid_Name[r, c].ToUpper().StartsWith("C")) && int.TryParse(Grid_Name[r, c].Remove(0, 1), out Result)) BinFl.WriteLine(tempmnemo + "#" + Grid_Name[r, c].ToUpper());
										else if((Grid_Name[r, c].ToUpper().StartsWith("BT") || Grid_Name[r, c].ToUpper().StartsWith("BC")) && int.TryParse(Grid_Name[r, c].Remove(0, 2), out Result)) BinFl.WriteLine(tempmnemo + "#" + Grid_Name[r, c].ToUpper());
										else if((Grid_Name[r, c].ToUpper().StartsWith("DT") || Grid_Name[r, c].ToUpper().StartsWith("DC")) && int.TryParse(Grid_Name[r, c].Remove(0, 2), out Result)) BinFl.WriteLine(tempmnemo + "#" + Grid_Name[r, c].ToUpper());
										else BinFl.WriteLine(tempmnemo + Grid_Name[r, c].ToUpper());
									}
									else if((Grid_State[r, c] == "NC") || (Grid_State[r, c] == "NCyLine"))
									{
										// Same naming rule as for NO contacts, with NOT between
										// the prefix and the operand.
										int Result;
										if((Grid_Name[r, c].ToUpper().StartsWith("T") || Grid_Name[r, c].ToUpper().StartsWith("C")) && int.TryParse(Grid_Name[r, c].Remove(0, 1), out Result)) BinFl.WriteLine(tempmnemo + "NOT #" + Grid_Name[r, c].ToUpper());
										else if((Grid_Name[r, c].ToUpper().StartsWith("BT") || Grid_Name[r, c].ToUpper().StartsWith("BC")) && int.TryParse(Grid_Name[r, c].Remove(0, 2), out Result)) BinFl.WriteLine(tempmnemo + "NOT #" + Grid_Name[r, c].ToUpper());
										else if((Grid_Name[r, c].ToUpper().StartsWith("DT") || Grid_Name[r, c].ToUpper().StartsWith("DC")) && int.TryParse(Grid_Name[r, c].Remove(0, 2), out Result)) BinFl.WriteLine(tempmnemo + "NOT #" + Grid_Name[r, c].ToUpper());
										else BinFl.WriteLine(tempmnemo + "NOT " + Grid_Name[r, c].ToUpper());
									}
									else if((Grid_State[r, c] == "Not") || (Grid_State[r, c] == "NotyLine"))
									{
										// With a LOAD prefix, LOAD TRUE precedes NOT; with AND or
										// OR, only NOT is written and the prefix is dropped.
										if(tempmnemo == "LOAD ")
											BinFl.WriteLine("LOAD TRUE");
										BinFl.WriteLine("NOT");
									}
									else if((Grid_State[r, c] == "Positive_Edge") || (Grid_State[r, c] == "Positive_EdgeyLine"))
									{
										// Edge cells put an OR prefix on the same line as PE or
										// NE; an AND prefix is not written.
										if(tempmnemo == "LOAD ")
											BinFl.WriteLine("LOAD TRUE");
										else if(tempmnemo == "OR ")
											BinFl.Write("OR ");
										BinFl.WriteLine("PE " + Grid_Name[r, c].ToUpper());
									}
									else if((Grid_State[r, c] == "Negative_Edge") || (Grid_State[r, c] == "Negative_EdgeyLine"))
									{
										if(tempmnemo == "LOAD ")
											BinFl.WriteLine("LOAD TRUE");
										else if(tempmnemo == "OR ")
											BinFl.Write("OR ");
										BinFl.WriteLine("NE " + Grid_Name[r, c].ToUpper());
									}
									else if(Grid_State[r, c].StartsWith("[Fn]"))
									{														 
										// MnemonicFn returns the operand text, while MnemonicFunc
										// writes its operand to the file itself after "CALL ".
										BinFl.Write("CALL ");
										BinFl.WriteLine(MnemonicFn(r, c));
									}
									else
									{
										BinFl.Write("CALL ");
										MnemonicFunc(r, c, BinFl, nFnOrder);
									}
								}
							}
							//LOAD후 OR가 되었다는것을 표시-
							for(int i = 0; i < OrLoadX.Count; i++)
							{
								if((OrLoadY[i] == r) && (OrLoadX[i] == c))
								{
									IsORB = false;
									BinFl.WriteLine("OR LOAD");
									OrLoadY.RemoveAt(i);
									OrLoadX.RemoveAt(i);										
								}
							}
							//우측에 PUSH-POP이 되는것을 체크-------------------
							bool IsAndLoad = false;
							for(int i = 0; i < PopPushPopX.Count; i++)
							{
								if((r == PopPushPopY[i]) && (c == PopPushPopX[i]))
								{
									if(!IsAndLoad)
										BinFl.WriteLine("AND LOAD");
									PopPushPopY.RemoveAt(i);
									PopPushPopX.RemoveAt(i);
									IsAndLoad = true;
								}
							}
							//하부로 연결된 회로가 있으면-----------------------------
							if(Grid_State[r, c].Contains("yLine"))
							{
								//우하에 LOAD-AND가 존재하는가?----------------------
								int PushO_NY, PushO_NX;
								bool IsDone;
								int Temp = r + 1;
								// Follows the vertical downward: an empty cell ends it and is
								// marked too, elements that also carry yLine are passed unmarked,
								// and any other element stops the walk.
								while(Temp < Grid_End)
								{
									if(Grid_State[Temp, c] == "")
									{
										IsCkRow[Temp] = c + 1;
										IsCk[Temp, c] = true;
										break;
									}
									else if(Grid_State[Temp, c] == "yLine")
									{
										IsCkRow[Temp] = c + 1;
										IsCk[Temp, c] = true;
									}
									else if(!Grid_State[Temp, c].Contains("yLine"))
									{
										break;
									}
									Temp++;
								}
								IsMPushPop(r, c, PushY, PushX, PopY, PopX);
								// BranchCk runs only from the top cell of a vertical run, so each
								// branch point is queued once.
								if((r == 0) || !Grid_State[r-1, c].Contains("yLine"))
								{
									BranchCk(r, c, BranchY, BranchX, PushY, PushX, PopY, PopX);
								}
								// Zero means no rejoin was found; a real hit always has row at
								// least r + 1 and column at least c + 1, so zero cannot be one.
								PushO_NY = 0;
								PushO_NX = 0;
								IsDone = false;
								//하부에 OR루프의 연결이 없을때의 우측 ,우하의 좌표--
								for(int i = r + 1; i < Grid_End; i++)
								{
									if(!Grid_State[i-1, c].Contains("yLine"))
										break;
									if(Grid_State[i, c + 1] != "")
									{
										IsDone = false;
										bool IsDone2 = false;
										for(int j = c + 1; j < Grid_x_Count; j++)
										{
											if(Grid_State[i-1, j].Contains("yLine"))	//하부에 OR의 연결이 있는 경우도 체크--
											{
												for(int k = i-1; k >= 0 ; k--)
												{
													if(k == r)
													{
														PushO_NY = i;
														PushO_NX = j;
														IsDone2 = true;
														break;
													}
													else if((k > 0) && !Grid_State[k - 1, j].Contains("yLine"))
														break;
												}
												if(IsDone2)
													break;
											}
											if(Grid_State[i, j].Contains("yLine"))
											{
												if(IsRD(i, j) == 1)
													IsDone = true;
											}
											if((Grid_State[i, j] == "") || (Grid_State[i, j] == "yLine"))
												break;
										}
									}
								}
								if((PushO_NY != 0) && (PushO_NX != 0))
								{
									if(!IsDone)
									{
										PopPushPopY.Add(PushO_NY);
										PopPushPopX.Add(PushO_NX);
									}
									else
									{
										AndLoadY.Add(PushO_NY);
										AndLoadX.Add(PushO_NX);
									}
								}
								IsOR = false;
								IsORB = false;
								//OR LOAD 처리--------------------------------------
								for(int k = r + 1; k < Grid_End; k++)
								{
									if((Grid_State[k, c] == "") || (Grid_State[k, c] == "Coil") || (Grid_State[k, c] == "Set") || (Grid_State[k, c] == "Reset"))	
										break;
									if(Grid_State[k, c] == "yLine")
										continue;
									// On the left rail the lower row is a simple parallel path:
									// row k is walked next and its first contact is written with
									// OR.
									if(c == 0)
									{
										IsOR = true;
										r = k - 1;
										IsLoop = true;
										break;
									}
									// Counts the contacts on row k from c leftward to where it
									// leaves the rows above. One contact means a single OR; two or
									// more make a block that needs OR LOAD, so contacts at columns
									// c and c − 1 give IsORB. Bracketed and comparison cells count
									// twice, so one alone already forms a block.
									int nORLoad = 0;
									IsOR = false;
									IsORB = false;
									if(!Grid_State[k, c].StartsWith("xLine") && !Grid_State[k, c].StartsWith("FnLine"))
									{
										if(Grid_State[k, c].StartsWith("[") || (Grid_Comp[k, c] != ""))
											IsAnd = true;//LOAD AND된것 표시
										nORLoad++;
										IsOR = true;
									}
									bool Rdup = false;
									bool ORband = false;
									for(int i = c - 1; i >= 0; i--)
									{
										// A vertical in row k − 1 at column i is where row k
										// branches off; it is climbed to confirm that it reaches
										// row r.
										if(Grid_State[k - 1, i].Contains("yLine"))
										{
											for(int j = k - 1; j >= 0; j--)
											{
												// Queues the block close: OR LOAD at (k, c) in
												// general, or a PopPushPopPop entry when a vertical
												// on row k loops back (ORband), in which case the
												// block is closed while climbing back.
												if(j == r)
												{
													if(IsORB)
													{
														if(!ORband)
														{
															OrLoadY.Add(k);		//동일 OR 접점에서 다시시작하는 OR를 처리-
															OrLoadX.Add(c);
														}
														else
														{
															PopPushPopPopY.Add(k);
															PopPushPopPopX.Add(c);
														}
													}
													else
													{
														// A lower branch with no contact at all cannot be
														// ORed, so the walk stops with an error.
														if(!IsOR)
														{
															MessageBox.Show("하단 OR루프에 접점이 없음", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
															return 0;
														}
													}
													if(Rdup)
														IsAnd = true;//LOAD AND된것 표시
													// Row k resumes just right of the branch column and
													// becomes the next row walked.
													IsCkRow[k] = i + 1;
													r = k - 1;
													IsLoop = true;
													break;
												}
												else if(Grid_State[j - 1, i].Contains("yLine"))
													continue;
												else
												{
													break;
												}
											}
											break;
										}
										// ORband is set if a vertical on row k, left of c, loops
										// back to row k (IsRD returns 1).
										if(Grid_State[k, i].Contains("yLine"))
										{
											if(IsRD(k, i) == 1)
												ORband = true;
										}
										if((Grid_State[k, i] == "yLine") || (Grid_State[k, i] == ""))
											break;
										if(!Grid_State[k, i].StartsWith("xLine") && !Grid_State[k, i].StartsWith("FnLine"))
										{
											if(Grid_State[k, i].StartsWith("[") || (Grid_Comp[k, i] != ""))
											{
												nORLoad++;
												Rdup = true;
											}
											nORLoad++;
											if(nORLoad == 1)
												IsOR = true;
											else if(nORLoad >= 2)
											{
												IsOR = false;
												IsORB = true;
											}
										}
										// Reaching column 0 means row k starts at the left rail;
										// the same block rules apply and row k is walked next from
										// its saved column.
										if(i == 0)
										{
											if(IsORB)
											{
												if(!ORband)
												{
													OrLoadY.Add(k);		//동일 OR 접점에서 다시시작하는 OR를 처리-
													OrLoadX.Add(c);
												}
												else
												{
													PopPushPopPopY.Add(k);
													PopPushPopPopX.Add(c);
												}
											}
											else
											{
												if(!IsOR)
												{
													MessageBox.Show("하단 OR루프에 접점이 없음", ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
													return 0;
												}
											}
											r = k - 1;
										}
									}
									// Only the first non-vertical cell below is examined.
									break;
								}
							}
							// The current row hangs below a vertical at column c and rejoins the
							// rows above here. With no OR pending, the walk climbs to the top of
							// that vertical, writes OR LOAD and AND LOAD for blocks queued on each
							// row it passes, then resumes at the top row.
							if((r > 0) && Grid_State[r - 1, c].Contains("yLine"))
							{
								nEnd = 0;
								if(!IsOR && !IsORB)
								{
									IsAndLoad = false;
									for(int k = r - 1; k >= 0; k--)
									{
										for(int i = 0; i < PopPushPopPopX.Count; i++)
										{
											if((PopPushPopPopY[i] == k) && (PopPushPopPopX[i] == c))
											{
												IsORB = false;
												BinFl.WriteLine("OR LOAD");
												PopPushPopPopY.RemoveAt(i);
												PopPushPopPopX.RemoveAt(i);
											}
										}
										for(int i = 0; i < AndLoadY.Count; i++)
										{
											if((AndLoadY[i] == k) && (AndLoadX[i] == c))
											{
												if(!IsAndLoad)
													BinFl.WriteLine("AND LOAD");
												AndLoadY.RemoveAt(i);
												AndLoadX.RemoveAt(i);
												IsAndLoad = true;
											}
										}
										IsAndLoad = false;
										if((k == 0) || !Grid_State[k - 1, c].Contains("yLine"))
										{
											r = k - 1;
											IsLoop = true;
											break;
										}
									}
								}
							}
							// IsLoop means r now names the next row to walk. A pending OR on a
							// vertical cell also leaves the row, so the lower branch is walked
							// before the rest of this row.
							if(IsLoop)	break;
							if(Grid_State[r, c].Contains("yLine") && (IsOR || IsORB))
								break;
						}
					}
				}
				// The writer is disposed here on success. On any other path the finally block
				// below releases the file handle.
				BinFl.Dispose();
			}
			catch(Exception err)
			{
				// The error box shows the stack trace; finally still runs and closes the writer.
				MessageBox.Show("니모닉 생성중 오류가 발생하였습니다.\r\n" + err.StackTrace, ToolName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return 0;
			}
			finally
			{
				if(BinFl != null)
					BinFl.Dispose();
			}
			return 1;
		}
		/// <summary>
		/// Returns 1 when the cell should open a new path with LOAD, 0 for AND, and 2 for a
		/// "Not"-type cell at rung start. With nLoad above zero, column 0 is always a new path;
		/// otherwise the cell is a new path only if wires to its left reach a vertical (or an xLine
		/// at column 0) and IsRDReturn or IsRUReturn reports that its row loops back.
		/// </summary>
		private int IsLoad(int y, int x, int nLoad)
		{
			if(nLoad == 0)
			{
				if(Grid_State[y, x].Contains("Not"))
					return 2;
				return 1;
			}
			else
			{
				if(x == 0) return 1;
				else
				{
					if(IsRDReturn(y, x) == 1)
					{
						for(int i = x - 1; i >= 0; i--)
						{
							if(Grid_State[y, i].Contains("yLine"))
								return 1;
							if((i == 0) && (Grid_State[y, i] == "xLine"))
								return 1;
							if(Grid_State[y, i].StartsWith("xLine") || Grid_State[y, i].StartsWith("FnLine"))
								continue;
							if(Grid_State[y, i] == "")
								break;
							break;
						}
					}
					if(IsRUReturn(y, x) == 1)
					{
						// IsRUReturn returns 0 for row 0, so row y − 1 is in range here.
						for(int i = x - 1; i >= 0; i--)
						{
							if(Grid_State[y - 1, i].Contains("yLine"))
								return 1;
							if((i == 0) && (Grid_State[y, i].Contains("xLine")))
								return 1;
							if(Grid_State[y, i].StartsWith("xLine") || Grid_State[y, i].StartsWith("FnLine"))
								continue;
							if(Grid_State[y, i] == "")
								break;
							break;
						}
					}
					return 0;
				}
			}
		}
		/// <summary>
		/// CHECK-DnLine RETURN: -1 - ERROR. 0 - NODE. 1 - NODE RD. 2 - END 
		/// </summary>
		private int IsRD(int y, int x)
		{
			// Follows each lower row hanging from this vertical and scans it right. It returns 1
			// if a vertical from that row climbs back to row y, and 2 if the climb reaches row 0
			// or column x's vertical runs to the grid end. It returns 0 on an end cell, a bare
			// vertical, an output under the rising vertical, a climb that stops early, or column
			// x's vertical ending first.
			if(!Grid_State[y, x].Contains("yLine"))
				return 0;
			// x 위치 하단으로 노드 있는지 체크
			for(int i = y + 1; i < Grid_End; i++)
			{
				if(Grid_State[i, x + 1] != "")
				{
					for(int j = x + 1; j < Grid_x_Count; j++)
					{
						if(IsEnd(i, j) || (Grid_State[i, j] == "yLine"))
							return 0;
						if(Grid_State[i - 1, j].Contains("yLine"))
						{
							if((Grid_State[i, j] == "Coil") || (Grid_State[i, j] == "Set") || (Grid_State[i, j] == "Reset"))
								return 0;
							for(int k = i - 1; k >= 0; k--)
							{
								if(k == y) return 1;	// 들어간곳으로 내려옮! - RD
								if(k == 0) return 2;	// 단 하나의 조건 - RE
								if(!Grid_State[k - 1, j].Contains("yLine"))
									return 0;
							}
						}
					}
				}
				if(!Grid_State[i, x].Contains("yLine"))
					return 0;
			}
			return 2;
		}
		/// <summary>
		/// CHECK-u_LIne Return: -1 - ERROR. 0 - NODE. 1 - TRUE. 2 - FALSE 
		/// </summary>
		private int IsRUReturn(int y, int x)
		{
			// Scans row y rightward from x over wires to the first column where a vertical comes
			// down from row y − 1, then climbs to the first element above. It returns 1 if that
			// element's row leads left to the rail or to a vertical reaching down to row y, and 0
			// otherwise. An empty cell, a plain vertical or an output on row y before that column
			// gives 0; running off the right edge gives 2.
			if(y == 0)
				return 0;
			for(int i = x; i < Grid_x_Count; i++)
			{
				if(Grid_State[y - 1, i].Contains("yLine"))
				{
					for(int j = y - 1; j >= 0; j--)
					{
						if(Grid_State[j, i] == "yLine")
							continue;
						if(Grid_State[j, i] != "")
						{
							if(i == 0)
								return 1;
							for(int k = i - 1; k >= 0; k--)
							{
								if(Grid_State[j, k].Contains("yLine"))
								{
									for(int l = j + 1; l < Grid_End; l++)
									{
										if((l == y) && (Grid_State[l, k + 1] != ""))
											return 1;
										if(!Grid_State[l, i].Contains("yLine"))
											break;
									}
								}
								else
								{
									if(Grid_State[j, k] == "")
										break;
									if(k == 0)
										return 1;
								}
							}
							return 0;
						}
						else if((j == 0) || !Grid_State[j - 1, i].Contains("yLine"))
							return 0;
					}
				}
				else if(Grid_State[y, i].StartsWith("xLine") || Grid_State[y, i].StartsWith("FnLine"))
					continue;
				else if((Grid_State[y, i] == "") || (Grid_State[y, i] == "yLine") || (Grid_State[y, i] == "Coil") || (Grid_State[y, i] == "Set") || (Grid_State[y, i] == "Reset"))
					return 0;
			}
			return 2;
		}
		/// <summary>
		/// CHECK-u_LIne Return: -1 - ERROR. 0 - NODE. 1 - TRUE. 2 - FALSE 
		/// </summary>
		private int IsRDReturn(int y, int x)
		{
			// A vertical cell on column 0 reports whether a rung continues below it on the rail: 1
			// if the first non-vertical cell below is an element, 0 if it is empty.
			if((x == 0) && Grid_State[y, x].Contains("yLine"))
			{
				for(int i = y + 1; i < Grid_End; i++)
				{
					if(Grid_State[i, x] == "yLine")
						continue;
					if(Grid_State[i, x] == "")
						return 0;
					return 1;
				}
			}
			// Otherwise the scan goes right along wires to the first vertical on row y and follows
			// it down. It returns 1 when the element it lands on leads left to the rail, or to a
			// vertical that climbs back to row y at or left of x. It returns 0 on an empty cell,
			// an end cell or a vertical that stops short.
			for(int i = x; i < Grid_x_Count; i++)
			{
				if((Grid_State[y, i] == "xLine") || (Grid_State[y, i].StartsWith("FnLine") && !Grid_State[y, i].Contains("yLine")))
					continue;
				if(Grid_State[y, i] == "") 
					return 0;
				if(Grid_State[y, i].Contains("yLine"))
				{
					for(int j = y + 1; j < Grid_End; j++)
					{
						if(Grid_State[j, i] == "yLine")
							continue;
						if(IsEnd(j, i))
							return 0;
						for(int k = i - 1; k >= 0; k--)
						{
							if(k == 0) 
								return 1;
							if(Grid_State[j - 1, k].Contains("yLine"))
							{
								for(int l = j - 1; l >= 1; l--)
								{
									if(l == y)
									{
										if(x >= k)
											return 1;
										break;
									}
									if((l == 0) || !Grid_State[l - 1, k].Contains("yLine"))
										return 0;
								}
							}
							else
							{
								if(Grid_State[j, k] == "")
									return 0;
							}
						}
					}
				}
			}
			return 2;
		}
		//Check-yLine으로 분기가 되었는지 체크
		private void BranchCk(int y, int x, List<int> BranchY, List<int> BranchX, List<int> PushY, List<int> PushX, List<int> PopY, List<int> PopX)
		{
			// For each row hanging from the vertical at column x that ends in an output or an
			// empty cell, the tag lists record the cell just right of the vertical, and RX records
			// how many elements the row has before its end. A row that first meets a vertical
			// rising into the row above gets no tag.
			List<int>	 TagPushY 	= new List<int>();
			List<int>	 TagPushX 	= new List<int>();
			//분기 처리- 노드 체크-
			List<int>	 RX 	= new List<int>();
			// nCk starts at 1 when IsRD finds no loop-back. Before the first tag, it also grows
			// for each lower row, reached through a vertical on the scanned row, that ends in an
			// output; above 1, a branch jump is queued.
			int nCk = 0;
			if(IsRD(y, x) == 0) nCk++;
			for(int i = y; i < Grid_End; i++)
			{
				int nNode = 0;
				if(Grid_State[i, x + 1] != "")
				{
					for(int j = x + 1; j < Grid_x_Max; j++)
					{
						//OR루프를 타고 끝나는거 체크-
						if((Grid_State[i, j] == "") || (Grid_State[i, j] == "Coil") || (Grid_State[i, j] == "Set") || (Grid_State[i, j] == "Reset"))
						{
							TagPushY.Add(i);
							TagPushX.Add(x + 1);
							RX.Add(nNode);
							break;
						}
						if(!Grid_State[i, j].StartsWith("xLine") && !Grid_State[i, j].StartsWith("FnLine"))
						{
							nNode++;
						}
						//OR루프가 하부로 연결되가 어디있나 체크
						if(i > 0)
						{
							if(Grid_State[i - 1, j].Contains("yLine"))
							{
								break;
							}
						}
						if(TagPushY.Count == 0)
						{
							if(Grid_State[i, j].Contains("yLine"))
							{
								for(int k = i + 1; k < Grid_End; k++)
								{
									bool IsDone = false;
									if((Grid_State[k, j + 1] != "") && (Grid_State[k, j + 1] != "yLine"))
									{
										for(int l = j + 1; l < Grid_x_Max; l++)
										{
											if(IsEnd(k, l))
											{
												nCk++;
												IsDone = true;
												break;
											}

											if(Grid_State[k - 1, l].Contains("yLine"))//밑에 OR이 연결되어 있으면 패스//
												break;
										}
										if(IsDone)
											break;
									}
									if(!Grid_State[k, j].Contains("yLine"))
										break;
								}
							}
						}
					}
				}
				if(!Grid_State[i, x].Contains("yLine"))
					break;
			}
			// With two or more tagged rows, PUSH goes to every tagged row with elements except the
			// last, POP goes to each row after one with elements, and only one branch jump is
			// queued because nCk is zeroed after it. For example, RX = {1, 1, 0} gives PUSH at
			// tags 0 and 1 and POP at tags 1 and 2.
			if(TagPushY.Count > 1)
			{
				for(int i = 0; i < TagPushY.Count; i++)
				{
					if((RX[i] > 0)  && (i < TagPushY.Count - 1))
					{
						PushY.Add(TagPushY[i]);
						PushX.Add(TagPushX[i]);
					}
					if((i > 0) && (RX[i-1] > 0))//노드가 있으면-
					{
						PopY.Add(TagPushY[i]);
						PopX.Add(TagPushX[i]);
					}
					if((i > 0) && (nCk > 1))   //x - 라인 RE or RD-
					{
						BranchY.Add(TagPushY[i]);
						BranchX.Add(TagPushX[i]);
						nCk = 0;
					}
				}
			}
		}
		/// <summary>
		/// An empty cell or an output ends a path.
		/// </summary>
		private bool IsEnd(int y, int x)
		{
			if((Grid_State[y, x] == "") || (Grid_State[y, x] == "Coil") || (Grid_State[y, x] == "Set") || (Grid_State[y, x] == "Reset"))
				return true;
			return false;
		}
		/// <summary>
		/// For rows below the vertical at column x, this finds each row segment holding a bracketed
		/// or comparison element before it climbs back up. It queues PUSH at the previous such row
		/// (first y) and POP at this one, both at column x + 1, chaining the pairs from row to row.
		/// </summary>
		private void IsMPushPop(int y, int x, List<int> PushY, List<int> PushX, List<int> PopY, List<int> PopX)
		{
			int TempY = y, TempX = x + 1;
			for(int i = y; i < Grid_End; i++)
			{
				if(Grid_State[i, x + 1] != "")
				{
					bool IsNode = false;
					for(int j = x + 1; j < Grid_x_Count; j++)
					{
						if((Grid_State[i, j] == "") || (Grid_State[i, j] == "Coil") || (Grid_State[i, j] == "Set") || (Grid_State[i, j] == "Reset"))
						{
							break;
						}
						if(Grid_State[i, j].StartsWith("[") || (Grid_Comp[i, j] != ""))
							IsNode = true;
						if(i > 0)
						{
							if(Grid_State[i - 1, j].Contains("yLine"))
							{
								if(IsNode)
								{
									PushY.Add(TempY);
									PushX.Add(TempX);
									PopY.Add(i);
									PopX.Add(TempX);
									TempY = i;
								}
								break;
							}
						}
					}
				}
				if(!Grid_State[i, x].Contains("yLine"))
					break;
			}
		}
		/// <summary>
		/// True when a vertical left of x on row y, reached before an empty cell, still has a row
		/// below whose cell just right of it is non-empty and not yet visited, meaning a lower
		/// branch is still to be walked.
		/// </summary>
		private bool IsDnLine(int y, int x, bool[,] IsCk)
		{
			for(int i = x - 1; i >= 0; i--)
			{
				if(Grid_State[y, i] == "")
					break;
				if(Grid_State[y, i].Contains("yLine"))
				{
					for(int j = y + 1; j < Grid_End; j++)
					{
						if((Grid_State[j, i + 1] != "") && !IsCk[j, i + 1])
							return true;
						if(!Grid_State[j, i].Contains("yLine"))
							break;
					}
				}
			}
			return false;
		}
        /// <summary>
        /// Digits alone are returned unchanged. Otherwise the trimmed, upper-cased text is read by
        /// its suffix into 10 ms units: "250MS" gives "25", "5MS" gives "", "2S" gives "200", "1M"
        /// gives "6000" and "1H" gives "360000". A bad number gives "", and an unknown suffix
        /// returns the cleaned text.
        /// </summary>
        public string Time2ms(string Time)
        {
            uint Result;
            if(uint.TryParse(Time, out Result))
                return Time;
            Time = Time.ToUpper().TrimStart(' ').TrimEnd(' ');
            if(Time.Length == 0)
                return Time;
            // The length test sends "MS" alone to the S branch, where "M" does not parse, so the
            // result is "".
            if((Time.Length > 2) && (Time[Time.Length - 2] == 'M') && (Time[Time.Length - 1] == 'S'))
            {
                Time = Time.Remove(Time.Length - 2, 2);
                if(uint.TryParse(Time, out Result))
                {
                    if(Result < 10) return "";
                    return (Result / 10).ToString();
                }
                return "";
            }
            else if(Time[Time.Length - 1] == 'S')
            {
                Time = Time.Remove(Time.Length - 1, 1);
                if(uint.TryParse(Time, out Result)) return (Result * 100).ToString();
                else return "";
            }
            else if(Time[Time.Length - 1] == 'M')
            {
                Time = Time.Remove(Time.Length - 1, 1);
                if(uint.TryParse(Time, out Result)) return (Result * 60 * 100).ToString();
                else return "";
            }
            else if(Time[Time.Length - 1] == 'H')
            {
                Time = Time.Remove(Time.Length - 1, 1);
                if(uint.TryParse(Time, out Result)) return (Result * 60 * 60 * 100).ToString();
                else return "";
            }
            return Time;
        }
	}
}
