/*
 * Trains and evaluates two-class logistic regression with labels 0 and 1, holding the weights as
 * one row with an entry per column of the bias-augmented input. The run methods pass data through
 * files: CreateTrainTestData or RunWithAllData_2Class writes Xtr.csv, Ytr.csv, Xte.csv and Yte.csv
 * into a folder, the TrainLR_2Class_Model_* trainers read the training pair back from it, and the
 * run methods then predict and score both sets. Both trainers keep the weights with the best
 * training rate from ComputeCAR and log that rate per epoch. MultipleRun_2Class repeats single
 * runs and gathers their scores.
 */
using System;

namespace LogisticRegressionClassifier
{
    class LogisticReg
    {
        /// <summary>
        /// Only consider the 2-class case with binary label {0, 1}.
        /// </summary>
        /// <param name="Xtr"> The input of all training samples.</param>
        /// <param name="Ytr">The label of all training samples.</param>
        /// <param name="MaxEpoch">The maximal number of iteration.</param>
        /// <param name="eta">The learning rate.</param>
        /// <param name="Result_Loc">The location of the output files.</param>
        /// <returns>The weight vector of the logistic regression model.</returns>
        public static double[,] Train_SGD_Model(double[,] Xtr, double[,] Ytr, int MaxEpoch, double eta, string Result_Loc)
        {
            // Every loop below covers rows 0 to Nd - 1 of Xtr, so Ytr needs at least Nd rows,
            // labelled 0 or 1.
            int Nd = Xtr.GetLength(0);
            double[,] Xtr_bias = MyML.AddBiasToXtr(Xtr);
            int Num_bias = Xtr_bias.GetLength(1);
            System.Random rand_01 = new System.Random();
            // One row of Num_bias starting weights, drawn by GenerateStandardGaussianRandMatrix
            // with arguments 0 and 1, so w lines up with a row of Xtr_bias.
            double[,] w = MyMatrix.GenerateStandardGaussianRandMatrix(1, Num_bias, 0.0f, 1.0f, rand_01);
            double[,] Best_w = MyMatrix.CopyMatrixValue(w); 
            double[,] w_T = MyMatrix.TransposeMatrix(w);
            double[,] Theta = MyANN.SigmoidFunctionMatrixV2(MyMatrix.MultiplyMatrix(Xtr_bias, w_T));
            double[,] Ytrp = new double[Nd, 1];
            // Rounding turns each probability into a label; Math.Round sends halves to even, so
            // exactly 0.5 gives class 0 and anything above gives class 1.
            for (int nd = 0; nd < Nd; nd++)
            {
                Ytrp[nd, 0] = Math.Round(Theta[nd, 0]);
            }
            // The baseline rate comes from the random starting weights; Best_w changes only when
            // an epoch beats it strictly, so if no epoch improves, the starting w is returned.
            double Best_CAR_tr = MyML.ComputeCAR(Ytr, Ytrp);
            int epoch = 0;
            double[,] CAR_train_track = new double[MaxEpoch, 1];
            // Training also stops once the best rate reaches 100, and rows of CAR_train_track
            // after that epoch stay zero.
            while (epoch < MaxEpoch && Best_CAR_tr < 100)
            {
                for (int nd = 0; nd < Nd; nd++)
                {
                    // Each epoch makes Nd draws of a row index from Randi, so a row may be drawn
                    // several times or not at all in one epoch.
                    int sample_index = MyMatrix.Randi(0, Nd - 1, rand_01);
                    double[,] xn = MyMatrix.ExtractMatrixRow(Xtr_bias, sample_index);
                    double WX = MyMatrix.DotProduct2Matrix(w, xn);
                    WX = MyANN.SigmoidFunctionScalar(WX);
                    // Gradient step gn = eta * (y - p), then w += gn * xn. Example: eta 0.1, y 1
                    // and p 0.3 give gn 0.07, so each weight moves by 0.07 times its feature; when
                    // p equals y the step is zero.
                    double gn = eta * (Ytr[sample_index, 0] - WX);
                    double[,] DeltaW = MyMatrix.MultiplyMatrixWithScalar(xn, gn);
                    w = MyMatrix.Add2Matrix(w, DeltaW);
                    // The stored label uses p from before this update, and only drawn rows are
                    // refreshed; the rate after the epoch is computed from these stored labels,
                    // not from a new pass with the final w.
                    Ytrp[sample_index, 0] = Math.Round(WX);
                }
                double CAR_tr = MyML.ComputeCAR(Ytr, Ytrp);
                if (CAR_tr > Best_CAR_tr)
                {
                    Best_CAR_tr = CAR_tr;
                    Best_w = MyMatrix.CopyMatrixValue(w); 
                }
                int rem; 
                // Progress is printed when epoch is a multiple of 50, that is, at epochs 0, 50,
                // 100 and so on.
                Math.DivRem(epoch, 50, out rem);
                if (rem == 0)
                {
                    System.Console.WriteLine("Best_CAR_tr = {0} at epoch {1}.", Best_CAR_tr, epoch);
                }
                CAR_train_track[epoch, 0] = Best_CAR_tr;
                epoch++;
            }
            // This method does not create the Result_Loc folder before writing the track file.
            string CAR_train_track_file_loc = Result_Loc + "/TrainingProgress.csv";
            MyMatrix.WriteMatrixToCsvFile(CAR_train_track, CAR_train_track_file_loc);
            return Best_w;
        }
        /// <summary>
        /// Run the Classification Model with All Data for the 2 Class Case.
        /// </summary>
        /// <param name="DataDiskLoc">Hard Disk location of the input data.</param>
        /// <param name="DataName">The name of the file that contains the input data.</param>
        /// <param name="Nd">The number of sample of the input data.</param>
        /// <param name="Dx"> The dimension of the input.</param>
        /// <param name="TrainingAlgorithm">The choice of training algorithm. "SGD" or "NR" supported.</param>
        /// <param name="eta">Learning rate.</param>
        /// <param name="MaxEpoch">The maximal of epoch allowed.</param>
        public static void RunWithAllData_2Class(string DataDiskLoc, string DataName, int Nd, int Dx, string TrainingAlgorithm, double eta, int MaxEpoch)
        {
            // Train and test both use all Nd rows, so the test scores below are measured on the
            // same samples the model was trained on.
            int Nd_tr = Nd;
            int Nd_te = Nd;
            // The CSV is read as Nd rows of Dx features plus one label column; DataDiskLoc is
            // joined straight to DataName and to every file name below, so it must end with a
            // separator.
            double[,] AllXY = MyMatrix.GetMatrixFromCsvFile(DataDiskLoc + DataName, Nd, (Dx + 1));
           

            //Z-Score Normalization on the Feature Data.
            double[,] NormXY = new double[Nd, Dx + 1];
            double[] DataColumnMean = new double[Dx + 1];
            double[] DataColumnSTD = new double[Dx + 1];
            // NormXY and the mean and STD arrays are passed by ref, each sized for all Dx + 1
            // columns, the label column included.
            MyML.ZScoreNormalizeData(AllXY, ref NormXY, ref DataColumnMean, ref DataColumnSTD);
            MyMatrix.WriteMatrixToCsvFile(NormXY, DataDiskLoc + "NormData.csv");

            double[,] Xtr = new double[Nd, Dx];
            double[,] Xte = new double[Nd, Dx];
            double[,] Ytr = new double[Nd, 1];
            double[,] Yte = new double[Nd, 1];
            // Xtr takes the first Dx columns of the normalized data and Ytr takes column Dx, the
            // last one.
            for (int nd_tr = 0; nd_tr < Nd_tr; nd_tr++)
            {
                for (int dx = 0; dx < Dx; dx++)
                {
                    Xtr[nd_tr, dx] = NormXY[nd_tr, dx];
                }
                Ytr[nd_tr, 0] = NormXY[nd_tr, Dx];
            }
            Xte = MyMatrix.CopyMatrixValue(Xtr);
            Yte = MyMatrix.CopyMatrixValue(Ytr);
            for (int nd_tr = 0; nd_tr < Nd_tr; nd_tr++)
            {
                if (Ytr[nd_tr, 0] == -1)
                {
                    Ytr[nd_tr, 0] = 0;
                }
            }
            for (int nd_te = 0; nd_te < Nd_te; nd_te++)
            {
                if (Yte[nd_te, 0] == -1)
                {
                    Yte[nd_te, 0] = 0;
                }
            }


            // These files must be written before training, because both trainers read Xtr.csv and
            // Ytr.csv back from DataDiskLoc instead of taking the arrays.
            MyMatrix.WriteMatrixToCsvFile(Xtr, DataDiskLoc + "Xtr.csv");
            MyMatrix.WriteMatrixToCsvFile(Ytr, DataDiskLoc + "Ytr.csv");
            MyMatrix.WriteMatrixToCsvFile(Xte, DataDiskLoc + "Xte.csv");
            MyMatrix.WriteMatrixToCsvFile(Yte, DataDiskLoc + "Yte.csv");

            string DataSaveResultLoc = DataDiskLoc + "SaveResult_AllData/";
            // If TrainingAlgorithm matches neither "SGD" nor "NR" (case-sensitive), Best_w stays
            // all zeros, every sigmoid is 0.5, and rounding predicts class 0 for every sample.
            double[,] Best_w = new double[1, Dx + 1];
            if (TrainingAlgorithm == "SGD")
            {
                Best_w = TrainLR_2Class_Model_SGD(DataDiskLoc, Nd_tr, Dx, eta, MaxEpoch);
            }
            if (TrainingAlgorithm == "NR")
            {
                // The NR trainer takes MaxEpoch before eta, the reverse of the SGD trainer's
                // order.
                Best_w = TrainLR_2Class_Model_NR(DataDiskLoc, Nd_tr, Dx, MaxEpoch, eta);
            }
            System.Console.WriteLine("Best_w =");
            MyMatrix.PrintMatrix(Best_w);

            double[,] Ytrp = PredictLR_2Class_Model(Best_w, Xtr);
            double[,] Yestp = PredictLR_2Class_Model(Best_w, Xte);
            double[,] Ptrp = PredictClassProb_2Class(Best_w, Xtr);
            double[,] Ptep = PredictClassProb_2Class(Best_w, Xte);
            // TwoClassPerformance is passed 0 and 1, the same label values the predictors output.
            double[,] Train_Perf = MyML.TwoClassPerformance(Ytr, Ytrp, 0, 1);
            double[,] Test_Perf = MyML.TwoClassPerformance(Yte, Yestp, 0, 1);
            double[,] TrainTestPerf = MyMatrix.Append_Two_Matrix_Yaxis(Train_Perf, Test_Perf);

            // The result folder is created before the six result files are written into it.
            MyML.CreateFolder(DataSaveResultLoc);
            MyMatrix.WriteMatrixToCsvFile(Ytrp, DataSaveResultLoc + "Ytrp.csv");
            MyMatrix.WriteMatrixToCsvFile(Yestp, DataSaveResultLoc + "Ytep.csv");
            MyMatrix.WriteMatrixToCsvFile(Ptrp, DataSaveResultLoc + "Ptrp.csv");
            MyMatrix.WriteMatrixToCsvFile(Ptep, DataSaveResultLoc + "Ptep.csv");
            MyMatrix.WriteMatrixToCsvFile(Best_w, DataSaveResultLoc + "Best_w.csv");
            MyMatrix.WriteMatrixToCsvFile(TrainTestPerf, DataSaveResultLoc + "TrainTestPerf.csv");
        }
        /// <summary>
        /// DataSetCase picks one of three data sets, each with its own feature count Dx and result
        /// folder, and then MultipleRun_2Class runs RunNumber train and test cycles with the
        /// settings below.
        /// </summary>
        public static void Model_Eva_Template()
        {
            //Following are the selection we need to configure 
            int RunNumber = 20;
            string TrainingAlgorithm = "SGD";
            int DataSetCase = 2; 
            string DataLoc = "";
            int Dx = 0;
            string SaveResultLoc = "";
            if (DataSetCase == 1)
            {
                DataLoc = "D:/DataSet/DataSet18.csv";
                Dx = 18;
                SaveResultLoc = "D:/DataSet/SaveResult/DataSet18/";
            }
            if (DataSetCase == 2)
            {
                DataLoc = "D:/DataSet/DataSet16.csv";
                Dx = 16;
                SaveResultLoc = "D:/DataSet/SaveResult/DataSet16/";
            }
            if (DataSetCase == 3)
            {
                DataLoc = "D:/DataSet/DataSet34.csv";
                Dx = 34;
                SaveResultLoc = "D:/DataSet/SaveResult/DataSet34/";
            }
            //start to initialize parameter now 
            int Nd = 360;
            int Nd_te = 108;
            // With 360 samples and 108 held out for testing, 252 rows are used for training.
            int Nd_tr = Nd - Nd_te;
            string DataWriteLoc = "D:/DataSet/";
            // LabelCase12 marks labels stored as 1 and 2, which CreateTrainTestData shifts to 0
            // and 1.
            bool LabelCaseNegPos = false;
            bool LabelCase12 = true;
            int MaxEpoch = 100;
            double eta = 0.1;


            MultipleRun_2Class(Dx, Nd, Nd_tr, Nd_te, DataLoc, DataWriteLoc, LabelCaseNegPos, LabelCase12, MaxEpoch, eta, SaveResultLoc, RunNumber, TrainingAlgorithm);
        }
        public static void MultipleRun_2Class(int Dx, int Nd, int Nd_tr, int Nd_te, string DataLoc, string DataWriteLoc, bool LabelCaseNegPos, bool LabelCase12, int MaxEpoch, double eta,
            string SaveResultLoc, int RunNumber, string TrainingAlgorithm)
        {
            // Each column holds one run, filled from the first 18 rows of column 0 of that run's
            // TrainTestPerf, so the stacked train and test scores must have at least 18 rows.
            int Num_Model_Eva = 18;
            double[,] AllRun_Train_Test_Perf = new double[Num_Model_Eva, RunNumber];
            for (int Run = 0; Run < RunNumber; Run++)
            {
                System.Console.WriteLine("Current Run Number is {0}/{1}.", (Run + 1), RunNumber);
                // Every run rebuilds the split files in DataWriteLoc and overwrites the per-run
                // CSVs in SaveResultLoc, so only this matrix keeps the scores of all runs.
                double[,] TrainTestPerf = SingleRun_2Class(Dx, Nd, Nd_tr, Nd_te, DataLoc, DataWriteLoc, LabelCaseNegPos, LabelCase12,
                    MaxEpoch, eta, SaveResultLoc, TrainingAlgorithm);
                for (int jj = 0; jj < Num_Model_Eva; jj++)
                {
                    AllRun_Train_Test_Perf[jj, Run] = TrainTestPerf[jj, 0];
                }
            }
            string AllRun_TrainTestPerf_Loc = SaveResultLoc + "TrainTestPerf_AllRun.csv";
            MyMatrix.WriteMatrixToCsvFile(AllRun_Train_Test_Perf, AllRun_TrainTestPerf_Loc);
        }
        public static double[,] SingleRun_2Class(int Dx, int Nd, int Nd_tr, int Nd_te, string DataLoc, string DataWriteLoc, bool LabelCaseNegPos, bool LabelCase12, 
            int MaxEpoch, double eta, string SaveResultLoc, string TrainingAlgorithm)
        {
            // This must run first, because it writes the four split files that the trainer and the
            // reads below depend on.
            CreateTrainTestData(Dx, Nd, Nd_tr, Nd_te, DataLoc, DataWriteLoc, LabelCaseNegPos, LabelCase12);
            // The weights stay all zeros, so every sample is predicted as class 0, if
            // TrainingAlgorithm matches neither name.
            double[,] Best_w = new double[1, Dx + 1];
            if (TrainingAlgorithm == "SGD")
            {
                Best_w = TrainLR_2Class_Model_SGD(DataWriteLoc, Nd_tr, Dx, eta, MaxEpoch);
            }
            if (TrainingAlgorithm == "NR")
            {
                Best_w = TrainLR_2Class_Model_NR(DataWriteLoc, Nd_tr, Dx, MaxEpoch, eta);
            }
            System.Console.WriteLine("Best_w =");
            MyMatrix.PrintMatrix(Best_w);

            // The row counts Nd_tr and Nd_te must match the files that CreateTrainTestData just
            // wrote.
            double[,] Xtr = MyMatrix.GetMatrixFromCsvFile(DataWriteLoc + "Xtr.csv", Nd_tr, Dx);
            double[,] Xte = MyMatrix.GetMatrixFromCsvFile(DataWriteLoc + "Xte.csv", Nd_te, Dx);
            double[,] Ytr = MyMatrix.GetMatrixFromCsvFile(DataWriteLoc + "Ytr.csv", Nd_tr, 1);
            double[,] Yte = MyMatrix.GetMatrixFromCsvFile(DataWriteLoc + "Yte.csv", Nd_te, 1);
            double[,] Ytrp = PredictLR_2Class_Model(Best_w, Xtr);
            double[,] Yestp = PredictLR_2Class_Model(Best_w, Xte);

            double[,] Ptrp = PredictClassProb_2Class(Best_w, Xtr);
            double[,] Ptep = PredictClassProb_2Class(Best_w, Xte);

            double[,] Train_Perf = MyML.TwoClassPerformance(Ytr, Ytrp, 0, 1);
            double[,] Test_Perf = MyML.TwoClassPerformance(Yte, Yestp, 0, 1);
            // Train scores come first, then test scores, in the single matrix returned to
            // MultipleRun_2Class.
            double[,] TrainTestPerf = MyMatrix.Append_Two_Matrix_Yaxis(Train_Perf, Test_Perf);

            MyML.CreateFolder(SaveResultLoc);
            MyMatrix.WriteMatrixToCsvFile(Ytrp, SaveResultLoc + "Ytrp.csv");
            MyMatrix.WriteMatrixToCsvFile(Yestp, SaveResultLoc + "Ytep.csv");
            MyMatrix.WriteMatrixToCsvFile(Ptrp, SaveResultLoc + "Ptrp.csv");
            MyMatrix.WriteMatrixToCsvFile(Ptep, SaveResultLoc + "Ptep.csv");
            MyMatrix.WriteMatrixToCsvFile(Best_w, SaveResultLoc + "Best_w.csv");
            MyMatrix.WriteMatrixToCsvFile(TrainTestPerf, SaveResultLoc + "TrainTestPerf.csv");

            return TrainTestPerf;
        }


        /// <summary>
        /// Help to predict the class label of a trained 2-class logistic regression model.
        /// </summary>
        /// <param name="Best_w">The weight vector of a trained LR model.</param>
        /// <param name="X">The input of the predictive (or testing) data.</param>
        public static double[,] PredictLR_2Class_Model(double[,] Best_w, double[,] X)
        {
            // Scores each row as in training, the sigmoid of X_bias times the transposed weights,
            // then rounds: above 0.5 gives 1, while 0.5 or below gives 0.
            double[,] X_bias = MyML.AddBiasToXtr(X);
            double[,] Best_w_T = MyMatrix.TransposeMatrix(Best_w);
            double[,] Theta = MyANN.SigmoidFunctionMatrixV2(MyMatrix.MultiplyMatrix(X_bias, Best_w_T));
            int Nd = X.GetLength(0);
            double[,] Yp = new double[Nd, 1];
            for (int nd = 0; nd < Nd; nd++)
            {
                Yp[nd, 0] = Math.Round(Theta[nd, 0]);
            }
            return Yp;
        }
        public static double[,] PredictClassProb_2Class(double[,] Best_w, double[,] X)
        {
            double[,] X_bias = MyML.AddBiasToXtr(X);
            double[,] Best_w_T = MyMatrix.TransposeMatrix(Best_w);
            double[,] Theta = MyANN.SigmoidFunctionMatrixV2(MyMatrix.MultiplyMatrix(X_bias, Best_w_T));
            int Nd = X.GetLength(0);
            // Column 1 is the sigmoid output, the probability of class 1, and column 0 is its
            // complement, so each row sums to 1; for example, 0.8 gives [0.2, 0.8].
            double[,] Pred_Prob = new double[Nd, 2];
            for (int nd = 0; nd < Nd; nd++)
            {
                Pred_Prob[nd, 1] = Theta[nd, 0];
                Pred_Prob[nd, 0] = 1 - Theta[nd, 0];
            }
            return Pred_Prob;
        }
        /// <summary>
        /// Uses the same stochastic gradient loop as Train_SGD_Model, but reads the training pair
        /// from Xtr.csv and Ytr.csv in DataWriteLoc and writes the per-epoch best rate to
        /// RecordTrainProgress/Best_CAR_tr_Track.csv there.
        /// </summary>
        public static double[,] TrainLR_2Class_Model_SGD(string DataWriteLoc, int Nd_tr, int Dx, double eta, int MaxEpoch)
        {
            double[,] Xtr = MyMatrix.GetMatrixFromCsvFile(DataWriteLoc + "Xtr.csv", Nd_tr, Dx);
            double[,] Ytr = MyMatrix.GetMatrixFromCsvFile(DataWriteLoc + "Ytr.csv", Nd_tr, 1);
            double[,] Xtr_bias = MyML.AddBiasToXtr(Xtr);
            int Num_bias = Xtr_bias.GetLength(1);
            System.Random rand_01 = new System.Random();
            double[,] w = MyMatrix.GenerateStandardGaussianRandMatrix(1, Num_bias, 0.0f, 1.0f, rand_01);
            double[,] Best_w = MyMatrix.CopyMatrixValue(w); 
            double[,] w_T = MyMatrix.TransposeMatrix(w);
            double[,] Theta = MyANN.SigmoidFunctionMatrixV2(MyMatrix.MultiplyMatrix(Xtr_bias, w_T));
            double[,] Ytrp = new double[Nd_tr, 1];
            for (int nd = 0; nd < Nd_tr; nd++)
            {
                Ytrp[nd, 0] = Math.Round(Theta[nd, 0]);
            }
            double Best_CAR_tr = MyML.ComputeCAR(Ytr, Ytrp);
            int epoch = 0;
            double[,] CAR_train_track = new double[MaxEpoch, 1];
            while (epoch < MaxEpoch && Best_CAR_tr < 100)
            {
                for (int nd = 0; nd < Nd_tr; nd++)
                {
                    int sample_index = MyMatrix.Randi(0, Nd_tr - 1, rand_01);
                    double[,] xn = MyMatrix.ExtractMatrixRow(Xtr_bias, sample_index);
                    double WX = MyMatrix.DotProduct2Matrix(w, xn);
                    WX = MyANN.SigmoidFunctionScalar(WX);
                    double gn = eta * (Ytr[sample_index, 0] - WX);
                    double[,] DeltaW = MyMatrix.MultiplyMatrixWithScalar(xn, gn);
                    w = MyMatrix.Add2Matrix(w, DeltaW);
                    Ytrp[sample_index, 0] = Math.Round(WX);
                }
                double CAR_tr = MyML.ComputeCAR(Ytr, Ytrp);
                if (CAR_tr > Best_CAR_tr)
                {
                    Best_CAR_tr = CAR_tr;
                    Best_w = MyMatrix.CopyMatrixValue(w); 
                }
                int rem; 
                Math.DivRem(epoch, 50, out rem);
                if (rem == 0)
                {
                    System.Console.WriteLine("Best_CAR_tr = {0} at epoch {1}.", Best_CAR_tr, epoch);
                }
                CAR_train_track[epoch, 0] = Best_CAR_tr;
                epoch++;
            }
            string CAR_train_track_file_Loc = DataWriteLoc + "RecordTrainProgress/";
            MyML.CreateFolder(CAR_train_track_file_Loc);
            MyMatrix.WriteMatrixToCsvFile(CAR_train_track, CAR_train_track_file_Loc + "Best_CAR_tr_Track.csv");
           
            return Best_w;
        }
        /// <summary>
        /// Newton-Raphson training: each epoch uses all Nd_tr rows at once, and unlike the SGD
        /// trainers it always runs the full MaxEpoch epochs, with no stop at 100.
        /// </summary>
        public static double[,] TrainLR_2Class_Model_NR(string DataWriteLoc, int Nd_tr, int Dx, int MaxEpoch, double eta)
        {
            double[,] Xtr = MyMatrix.GetMatrixFromCsvFile(DataWriteLoc + "Xtr.csv", Nd_tr, Dx);
            double[,] Ytr = MyMatrix.GetMatrixFromCsvFile(DataWriteLoc + "Ytr.csv", Nd_tr, 1);
            double[,] Xtr_bias = MyML.AddBiasToXtr(Xtr);
            int Num_bias = Xtr_bias.GetLength(1);
            System.Random rand_01 = new System.Random();
            double[,] w = MyMatrix.GenerateStandardGaussianRandMatrix(1, Num_bias, 0.0f, 1.0f, rand_01);
            double[,] Best_w = MyMatrix.CopyMatrixValue(w);
            double[,] w_T = MyMatrix.TransposeMatrix(w);
            double[,] Theta = MyANN.SigmoidFunctionMatrixV2(MyMatrix.MultiplyMatrix(Xtr_bias, w_T));
            double[,] Ytrp = new double[Nd_tr, 1];
            for (int nd = 0; nd < Nd_tr; nd++)
            {
                Ytrp[nd, 0] = Math.Round(Theta[nd, 0]);
            }
            double Best_CAR_tr = MyML.ComputeCAR(Ytr, Ytrp);
            // A diagonal weight matrix of size Nd_tr by Nd_tr; only the diagonal is written, and
            // the rest stays zero from allocation. With 252 training rows it holds 63,504 doubles.
            double[,] Hessian_Mat = new double[Nd_tr, Nd_tr];
            int epoch = 0;
            double CAR_tr = 0.0f;
            double[,] CAR_train_track = new double[MaxEpoch, 1];
            while (epoch < MaxEpoch)
            {
                
                for (int nd = 0; nd < Nd_tr; nd++)
                {
                    // Each entry is p(1 - p), at most 0.25 at p = 0.5; adding 1e-10 keeps it above
                    // zero when p saturates at 0 or 1.
                    Hessian_Mat[nd, nd] = (Theta[nd, 0] * (1-Theta[nd, 0])) + 1.0E-10;
                }
                double[,] Xtr_T = MyMatrix.TransposeMatrix(Xtr_bias);
               
                // The result is (X^T R X)^-1 X^T, a Num_bias by Nd_tr matrix; X^T R X can be
                // inverted only if Xtr_bias has full column rank.
                double[,] DeltaW_1 = MyMatrix.MultiplyMatrix(MyMatrix.MatrixInverse(MyMatrix.MultiplyMatrix(MyMatrix.MultiplyMatrix(Xtr_T, Hessian_Mat), Xtr_bias)) , Xtr_T);
                // The residual is taken against the predicted probabilities, as the Newton step of
                // the log-likelihood needs.
                double[,] DeltaW_2 = MyMatrix.Substract2Matrix(Ytr, Theta);
                // The product is a Num_bias by 1 column, transposed to match the one-row w and
                // scaled by eta, so eta 1 takes the full Newton step and smaller values damp it.
                double[,] DeltaW = MyMatrix.MultiplyMatrix(DeltaW_1, DeltaW_2);
                DeltaW = MyMatrix.TransposeMatrix(DeltaW);
                DeltaW = MyMatrix.MultiplyMatrixWithScalar(DeltaW, eta);
                w = MyMatrix.Add2Matrix(w, DeltaW);
                w_T = MyMatrix.TransposeMatrix(w);
                // Theta is refreshed from the new w, so the next epoch's diagonal and residual use
                // the updated probabilities.
                Theta = MyANN.SigmoidFunctionMatrixV2(MyMatrix.MultiplyMatrix(Xtr_bias, w_T));
                for (int nd = 0; nd < Nd_tr; nd++)
                {
                    Ytrp[nd, 0] = Math.Round(Theta[nd, 0]);
                }
                CAR_tr = MyML.ComputeCAR(Ytr, Ytrp);
                if (CAR_tr > Best_CAR_tr)
                {
                    Best_CAR_tr = CAR_tr;
                    Best_w = MyMatrix.CopyMatrixValue(w);
                }
                int rem;
                Math.DivRem(epoch, 50, out rem);
                if (rem == 0)
                {
                    System.Console.WriteLine("CAR_tr at epoch {0} = {1}%.", epoch, Best_CAR_tr);
                }

                CAR_train_track[epoch, 0] = Best_CAR_tr;
                epoch++;
            }
            // After the loop, predictions and the printed rate are recomputed from Best_w, not
            // from the last w.
            double[,] Best_w_T = MyMatrix.TransposeMatrix(Best_w);
            Theta = MyANN.SigmoidFunctionMatrixV2(MyMatrix.MultiplyMatrix(Xtr_bias, Best_w_T)); 
            for (int nd = 0; nd < Nd_tr; nd++)
            {
                Ytrp[nd, 0] = Math.Round(Theta[nd, 0]);
            }

            System.Console.WriteLine("Best_w");
            MyMatrix.PrintMatrix(Best_w);
            Best_CAR_tr = MyML.ComputeCAR(Ytr, Ytrp);
            System.Console.WriteLine("CAR_tr = {0}.", Best_CAR_tr);

            string CAR_train_track_file_loc = DataWriteLoc + "RecordTrainProgress/";
            MyML.CreateFolder(CAR_train_track_file_loc);
            MyMatrix.WriteMatrixToCsvFile(CAR_train_track, CAR_train_track_file_loc + "Best_CAR_tr_Track.csv");
            return Best_w;
        }

        /// <summary>
        /// Gets the split from MyML.CreateTrainTestDataSets_2Class, maps labels to 0 and 1, and
        /// writes Xtr, Xte, Ytr and Yte as CSV into DataWriteLoc, where the trainers and
        /// SingleRun_2Class read them back.
        /// </summary>
        public static void CreateTrainTestData(int Dx, int Nd, int Nd_tr, int Nd_te, string DataLoc, string DataWriteLoc, bool LabelCaseNegPos, bool LabelCase12)
        {
            double[,] Xtr = new double[Nd_tr, Dx];
            double[,] Xte = new double[Nd_te, Dx];
            double[,] Ytr = new double[Nd_tr, 1];
            double[,] Yte = new double[Nd_te, 1];
            double[] Xtr_mean = new double[Dx];
            double[] Xtr_std = new double[Dx];
            // The arrays are passed by ref with the sizes set above: Nd_tr or Nd_te rows, and Dx
            // features or one label column.
            MyML.CreateTrainTestDataSets_2Class(DataLoc, Dx, Nd, ref Xtr, ref Ytr, ref Xte, ref Yte, ref Xtr_mean, ref Xtr_std);
            if (LabelCaseNegPos) //the label is -1 and +1
            {
                for (int nd_tr = 0; nd_tr < Nd_tr; nd_tr++)
                {
                    // A label of -1 becomes 0, and +1 stays 1.
                    if (Ytr[nd_tr, 0] == -1)
                    {
                        Ytr[nd_tr, 0] = 0;
                    }
                }
                for (int nd_te = 0; nd_te < Nd_te; nd_te++)
                {
                    if (Yte[nd_te, 0] == -1)
                    {
                        Yte[nd_te, 0] = 0;
                    }
                }
            }
            if (LabelCase12) //the label is 1 and 2
            {
                for (int nd_tr = 0; nd_tr < Nd_tr; nd_tr++)
                {
                     // Subtracting 1 shifts labels 1 and 2 down to 0 and 1.
                     Ytr[nd_tr, 0] = Ytr[nd_tr, 0]-1;
                }
                for (int nd_te = 0; nd_te < Nd_te; nd_te++)
                {
                     Yte[nd_te, 0] = Yte[nd_te, 0] - 1;
                }
            }
           
           MyMatrix.WriteMatrixToCsvFile(Xtr, DataWriteLoc + "Xtr.csv");
           MyMatrix.WriteMatrixToCsvFile(Xte, DataWriteLoc + "Xte.csv");
           MyMatrix.WriteMatrixToCsvFile(Ytr, DataWriteLoc + "Ytr.csv");
           MyMatrix.WriteMatrixToCsvFile(Yte, DataWriteLoc + "Yte.csv");
        }
    }
}
