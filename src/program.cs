/*
 * Reads a file of integers, one per line, and for each one draws N points evenly spaced on a
 * circle of radius 200, joined by all N(N-1)/2 chords through the shared Control pen. Main fills
 * the queue, builds the Control at point 0, draws the first figure and starts the window; each
 * later Next dequeues the following count and redraws it through Start.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace VstupniTest
{
    static class Program
    {
        static readonly int radius = 200;
        static readonly int startX = radius;
        static readonly int startY = 0;
        

        static Control control;

        /// <summary>
        /// Vertex counts still to draw, in file order; Next consumes one per figure.
        /// </summary>
        static Queue<int> numberOfPoints = new Queue<int>();

        // první body
        static int [] pointsX;
        static int [] pointsY;




        [STAThread]

        
        static void Main(string [] args)
        {
            if (args.Length == 0) {
                MessageBox.Show("No input arguments.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            LoadInput(args[0]);

            control = new Control(startX, startY);
            Next();  
            control.Show();
        }

        
        public static void LoadInput(string inputFile)
        {
            try
            {
                string line;
                using (System.IO.StreamReader file = new System.IO.StreamReader(inputFile))
                {
                    while ((line = file.ReadLine()) != null)
                    {
                        numberOfPoints.Enqueue(Int32.Parse(line));
                    }
                }
            }
            catch (Exception e)
            {
                // Int32.Parse throws on a blank or non-numeric line; counts queued before it stay,
                // and Main still goes on with them.
                MessageBox.Show("Exception: " + e.Message, "Can not read input file", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            } 
        }

        public static void Start(int N = 10) 
        {
            control.Reset(startX, startY);

            PointPlace(N);

            string points = "";


            //pro vypsání bodů 
            for (int i =0; i<N ;i++){
                points += ((i+1) + "[" + (pointsX[i]) + "," + (pointsY[i]) +"]\n");
            }
            Console.Write(points);

            //pro vykreslování úhlu v polygonu      
            int J = N*(N-1)/2; 

            // lichý v-úhelník
            if (N%2 == 1)
            {   
                // Odd N: the offset cycles 1, 2, …, step, measured from the current point; for N=5
                // (step 2) the pen visits 1,3,4,1,2,4,0,2,3,0, drawing all ten chords in one
                // stroke.
                int step = (N-1)/2;
                int steper = 0;
                int indexer = 0;

                while(J!= 0)
                {
                    steper = steper%step + 1;
                    indexer = (indexer + steper)%N;
                    control.Draw(pointsX[indexer],pointsY[indexer]);
                    J--;
                }
                                
            }

            //sudý v-úhelník
            else
            {             
                // Even N: a greedy walk tries offsets N/2 down to 1 ahead of the current point and
                // takes the first chord not yet drawn; matrix marks drawn chords in both
                // directions.
                int[,] matrix = createMatrix(N);
                int attemptsMAX = N/2;
                int attempts = attemptsMAX;
                int index = 0;
                while (J!= 0)
                {
                    int next = (index + attempts)%N;
                    //kontrola jestli se vrátil na začátek
                    if (attempts == 0)
                    {
                        // Every offset failed, so the pen lifts to the next point that still has
                        // an undrawn chord; index grows unwrapped while searching, but free is
                        // taken modulo N.
                        int free = (index + 1) % N;
                        //kontrola jestli není vrchol připojen ke všem
                        if (jeVolny(matrix,N,free))
                        {
                            control.Move(pointsX[free], pointsY[free]);
                            attempts = attemptsMAX;
                            index = free;
                        }
                        else {
                            index++;
                            continue;
                        }
                    }
                    // For N=4 this draws 0-2, 2-3, 3-1 and 1-2, then point 2 is stuck, so the pen
                    // moves to 3 and draws 3-0 and 0-1.
                    if (matrix[index,next] == 0)
                    { 
                        
                            control.Draw(pointsX[next], pointsY[next]);
                            matrix[index,next] = 1;
                            matrix[next,index] = 1;
                            J--;
                            attempts = attemptsMAX;
                            index = next;

                        
                    }
                    else attempts--;
                }
            }

        

            control.Refresh();

            
        }
        
        /// <summary>
        /// True when the row holds any 0, meaning the point still has an undrawn chord; the
        /// diagonal is 1, so a point never counts as free towards itself.
        /// </summary>
        public static bool jeVolny(int[,] matrix,int dimension, int index)
        {
            for (int i = 0; i < dimension; i++){
                if (matrix[index,i] == 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Starts the chord table with 1 on the diagonal, so a point is never joined to itself, and
        /// 0 elsewhere.
        /// </summary>
        public static int [,]  createMatrix(int dimension)
        {
            int[,] matrix = new int[dimension,dimension];
            for (int i = 0; i < dimension; ++i){
                for (int j = 0; j < dimension; ++j){
                    if (i == j)
                        matrix[i,j] = 1;
                    else matrix[i,j] = 0;
                }
            }

            return matrix;
        }

        public static void PointPlace(int N) {
            pointsX = new int[N];
            pointsY = new int[N];

            double angle = 2 *  Math.PI / N; //úhel mezi body

            double degree;

            for (int i = 0; i < N; ++i)
            {
                // Points start at angle zero, so point 0 lands on (radius, 0), the start position.
                degree =i * angle;
                double x = radius * Math.Cos(degree);
                double y = radius * Math.Sin(degree);
                // Casting truncates toward zero, so for N=4 point 1 becomes (0,200) and point 2
                // becomes (-200,0).
                pointsX[i] = (int)x; 
                pointsY[i] = (int)y; 
            }
        }

        private static double RadianToDegree(double angle)
        {
           return angle * (180.0 / Math.PI);
        }

        public static void Next() 
        {
            // Start runs only while counts remain; once the queue is empty the last figure stays
            // on screen.
            if (numberOfPoints.Count != 0)
                Start(numberOfPoints.Dequeue());
            else
                MessageBox.Show("All points were used.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }
    }
}
