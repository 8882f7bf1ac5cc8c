#!/usr/bin/env bash
# Starts the program on the sample workbooks. On Linux the Windows paths in Program.cs are plain
# file names in the working folder, so the inputs are laid here under those names.
set -e
cd "$(dirname "$0")"
cp orgchart.xlsx 'C:\Dropbox\Robin\PRISANEX Org Chart Details with Errors_25012015.xlsx'
cp gazetteer.xlsx 'C:\Dropbox\Robin\Names and Resource Types Gazeteer Lists_22012015.xlsx'
gzip -c ../stubs/english.all.3class.tsv > 'C:\Workspace Visual Studio\MasterConsole\MasterConsole\Resources\english.all.3class.distsim.crf.ser.gz'
dotnet run --project ../src
