// The controllers run their work on Revit's thread through RevitTaskScheduler: Revit.Shared's RevitTask, under the
// name they give it.
global using RevitTaskScheduler = TELBEZO.Revit.Shared.Tasks.RevitTask;
